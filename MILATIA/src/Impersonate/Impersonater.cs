/*
 * Connects to a network share with the given credentials through the Windows networking API and
 * cancels the connection on Dispose. Callers set Share, User and Password, then call Connect.
 * Connected records the outcome and decides whether Dispose calls the private DisConnect, which is
 * the only path that cancels the connection.
 */
using System;
using System.Runtime.InteropServices;
namespace MILATIA.Impersonate
{
    public class Impersonater : IDisposable
    {
        public Impersonater()
        {
        }

        /// <summary>
        /// Never assigned, so it holds 0, the Win32 success code that the WNet calls return.
        /// </summary>
        private static int NO_ERROR;

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        static extern int WNetAddConnection2A([MarshalAs(UnmanagedType.LPArray)] NETRESOURCE[] lpNetResource, [MarshalAs(UnmanagedType.LPStr)] string lpPassword, [MarshalAs(UnmanagedType.LPStr)] string lpUserName, int dwFlags);
        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        static extern int WNetCancelConnection2A([MarshalAs(UnmanagedType.LPStr)] string lpName, int dwFlags, int fForce);

        public struct NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpLocalName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpRemoteName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpComment;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpProvider;
        }

        public string Share {get;set;}
        public string User {get;set;}
        public string Password {get;set;}
        public bool Connected {get;set;}

        public bool Connect()
        {
            // A one-element array marshals as a pointer to a single NETRESOURCE. dwType stays 0
            // and lpLocalName is empty, so no local drive letter is assigned.
            NETRESOURCE[] nr = new Impersonater.NETRESOURCE[1];
            nr[0].lpRemoteName = Share;
            nr[0].lpLocalName = "";
            nr[0].dwScope = 0;
            nr[0].dwUsage = 0;
            nr[0].lpComment = "";
            nr[0].lpProvider = "";
            if (WNetAddConnection2A(nr, Password, this.User, 0) == NO_ERROR)
            {
                Connected = true;
                return true;
            }
            else
            {
                Connected = false;
                return false;
            }
        }

        private bool DisConnect()
        {
            // A non-zero fForce cancels the connection even with open files. Connected is cleared
            // whether or not the call succeeds.
            if (WNetCancelConnection2A(Share, 0, -1/*bForceConnection */) == NO_ERROR)
            {
                Connected = false;
                return true;
            }
            else
            {
                Connected = false;
                return false;
            }
        }

        public void Dispose()
        {
            // Guarded by Connected, so a second Dispose, or one after a failed Connect, makes no
            // native call.
            if (Connected)
                DisConnect();
        }
    }
}
