/*
 * Converts IPv4 addresses to and from a 32-bit number with the first octet in the highest byte.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace MILATIA.Base.Net.NetworkInformation
{
    public class IPAddressConverter
    {
        public static uint ConvertToNumeric(string ipAddress)
        {
            if (!String.IsNullOrEmpty(ipAddress))
            {
                try
                {
                    IPAddress ip;

                    if (ipAddress == "::1")
                        ip = IPAddress.Parse("127.0.0.1");
                    else
                        ip = IPAddress.Parse(ipAddress);
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        byte[] vals = ip.GetAddressBytes();

                        return (uint)((vals[0] * 16777216) + (vals[1] * 65536) + (vals[2] * 256) + vals[3]);
                    }
                }
                catch
                {
                }
            }

            return 0;
        }

        public static IPAddress ConvertToIPAddress(uint numeric)
        {
            return new IPAddress(new byte[] { (byte)(numeric / 16777216 % 256), (byte)(numeric / 65536 % 256), (byte)(numeric / 256 % 256), (byte)(numeric % 256) });
        }
    }
}
