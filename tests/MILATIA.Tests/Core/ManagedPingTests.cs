using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using MILATIA.Net.NetworkInformation;
using Xunit;

namespace MILATIA.Tests.Core
{
    // ManagedPing needs a host that answers after some milliseconds (loopback answers in 0 ms).
    // The test makes one: a network namespace behind a veth pair whose kernel ignores echo requests,
    // and a responder thread inside it that answers each request after Delay ms.
    // (tc netem is not in this kernel, so the delay comes from the responder.) Needs root and `ip`.
    public class ManagedPingTests : IDisposable
    {
        private const string Target = "10.231.5.2";
        private readonly string _ns = "milatia-ping" + Process.GetCurrentProcess().Id;
        private readonly string _veth = "pingh" + Process.GetCurrentProcess().Id;
        private readonly Socket _responder;
        private volatile int _delay;

        [DllImport("libc", SetLastError = true)]
        private static extern int setns(int fd, int nstype);

        private static void Ip(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("ip", args) { UseShellExecute = false, RedirectStandardError = true }))
            {
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new InvalidOperationException("ip " + args + ": " + error);
            }
        }

        public ManagedPingTests()
        {
            Ip("netns add " + _ns);
            Ip("link add " + _veth + " type veth peer name pingn netns " + _ns);
            Ip("addr add 10.231.5.1/30 dev " + _veth);
            Ip("link set " + _veth + " up");
            Ip("-n " + _ns + " addr add " + Target + "/30 dev pingn");
            Ip("-n " + _ns + " link set pingn up");
            Ip("netns exec " + _ns + " sh -c \"echo 1 > /proc/sys/net/ipv4/icmp_echo_ignore_all\"");
            Socket socket = null;
            Thread inside = new Thread(() =>
            {
                using (FileStream ns = File.OpenRead("/run/netns/" + _ns))
                    if (setns((int)ns.SafeFileHandle.DangerousGetHandle(), 0x40000000) == 0)
                        socket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
            });
            inside.Start();
            inside.Join();
            _responder = socket ?? throw new InvalidOperationException("setns failed");
            new Thread(Respond) { IsBackground = true }.Start();
        }

        private void Respond()
        {
            byte[] buffer = new byte[1500];
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int length;
                try { length = _responder.ReceiveFrom(buffer, ref from); }
                catch (Exception) { return; }
                int header = (buffer[0] & 0x0f) * 4;
                if (buffer[header] != 8)
                    continue;
                byte[] reply = new byte[length - header];
                Array.Copy(buffer, header, reply, 0, reply.Length);
                reply[0] = 0;
                reply[2] = reply[3] = 0;
                uint sum = 0;
                for (int i = 0; i < reply.Length; i += 2)
                    sum += (uint)(reply[i] << 8 | (i + 1 < reply.Length ? reply[i + 1] : 0));
                while (sum > 0xffff)
                    sum = (sum & 0xffff) + (sum >> 16);
                reply[2] = (byte)(~sum >> 8);
                reply[3] = (byte)~sum;
                int delay = _delay;
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    Thread.Sleep(delay);
                    try { _responder.SendTo(reply, from); }
                    catch (Exception) { }
                });
            }
        }

        public void Dispose()
        {
            _responder?.Close();
            try { Ip("link del " + _veth); } catch (InvalidOperationException) { }
            Ip("netns del " + _ns);
        }

        private static EManagedPingStatus Measure(string host, int seconds, out int changes)
        {
            int count = 0;
            ManagedPing ping = new ManagedPing(host) { PingTimeout = 2000, IntervalCalc = 300 };
            ping.StatusChanged += (s, e) => Interlocked.Increment(ref count);
            ping.Start();
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (ping.Status == EManagedPingStatus.NotConnected && DateTime.Now < end)
                Thread.Sleep(50);
            ping.Stop();
            changes = count;
            return ping.Status;
        }

        [Fact]
        public void ManagedPingRatesTheLinkFastMediumOrSlow()
        {
            int changes;
            _delay = 50;
            Assert.Equal(EManagedPingStatus.Fast, Measure(Target, 6, out changes));
            Assert.Equal(1, changes);
            _delay = 350;
            Assert.Equal(EManagedPingStatus.Medium, Measure(Target, 6, out changes));
            _delay = 800;
            Assert.Equal(EManagedPingStatus.Slow, Measure(Target, 6, out changes));
        }

        [Fact]
        public void ManagedPingReadsZeroMillisecondsAsNotConnected()
        {
            int changes;
            Assert.Equal(EManagedPingStatus.NotConnected, Measure("127.0.0.1", 3, out changes));
            Assert.Equal(0, changes);
        }
    }
}
