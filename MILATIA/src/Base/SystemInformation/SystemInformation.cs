/*
 * Reports the installed .NET Framework versions, the OS version string and the size of the widest
 * screen, each as a display string. FrameworkVersions reads one registry key under
 * HKEY_LOCAL_MACHINE for each framework version, drops any that come back empty and joins the rest
 * with semicolons. ManagedSytemInfoClass passes that result through and adds the OS and screen
 * queries. Each registry lookup catches every exception and returns an empty string, so a failed
 * read only leaves that version out.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;

namespace MILATIA.Base.SystemInformation
{
	public static class FrameworkVersions
	{
		public static string AllFrameworkVersions
		{
			get
			{
				List<string> versions = new List<string>();
				// The call order sets the output order: 2.0, then 3.0, then 3.5, then 4.
				AddVersionInfoToList(ref versions, GetFrameworkInfo20());
				AddVersionInfoToList(ref versions, GetFrameworkInfo30());
				AddVersionInfoToList(ref versions, GetFrameworkInfo35());
				AddVersionInfoToList(ref versions, GetFrameworkInfo40());

				StringBuilder sb = new StringBuilder();
				foreach (string s in versions)
				{
					sb.AppendFormat("{0};", s);
				}
				string result = sb.ToString();
				// TrimEnd removes the trailing separator, so entries A and B give "A;B;" and then
				// "A;B", and no entries give an empty string.
				return result.TrimEnd(';');
			}
		}

		static void AddVersionInfoToList(ref List<string> versions, string versionInfo)
		{
			// An empty string is how each getter signals a missing key, a version that is not
			// installed or a failed read.
			if (!string.IsNullOrEmpty(versionInfo))
			{
				versions.Add(versionInfo);
			}
		}

		static string GetFrameworkInfo20()
		{
			try
			{
				RegistryKey rn = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v2.0.50727");
				if (rn == null)
					return string.Empty;
				// Convert.ToInt16(null) returns 0, so a missing Install value counts as not
				// installed, and a missing SP value is reported as "SP 0".
				if (Convert.ToInt16(rn.GetValue("Install")) == 1)
				{
					short spVersion = Convert.ToInt16(rn.GetValue("SP"));
					string versionString = Convert.ToString(rn.GetValue("Version"));
					return string.Format("{0} SP {1}", versionString, spVersion);
				}
				else
					return string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}

		static string GetFrameworkInfo30()
		{
			try
			{
				RegistryKey rn = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0");
				if (rn == null)
					return string.Empty;
				if (Convert.ToInt16(rn.GetValue("Install")) == 1)
				{
					short spVersion = Convert.ToInt16(rn.GetValue("SP"));
					string versionString = Convert.ToString(rn.GetValue("Version"));
					return string.Format("{0} SP {1}", versionString, spVersion);
				}
				else
					return string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}

		static string GetFrameworkInfo35()
		{
			try
			{
				RegistryKey rn = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5");
				if (rn == null)
					return string.Empty;
				if (Convert.ToInt16(rn.GetValue("Install")) == 1)
				{
					short spVersion = Convert.ToInt16(rn.GetValue("SP"));
					string versionString = Convert.ToString(rn.GetValue("Version"));
					return string.Format("{0} SP {1}", versionString, spVersion);
				}
				else
					return string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}

		static string GetFrameworkInfo40()
		{
			try
			{
				bool full = true;
				RegistryKey rn = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full");
				// Tries the Full profile key first and falls back to Client; the flag records
				// which key was found so the output names it.
				if (rn == null)
				{
					rn = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client");
					full = false;
					if (rn == null)
						return string.Empty;
				}
				if (Convert.ToInt16(rn.GetValue("Install")) == 1)
				{
					// The version 4 keys keep their service level under Servicing rather than SP.
					short spVersion = Convert.ToInt16(rn.GetValue("Servicing"));
					string versionString = Convert.ToString(rn.GetValue("Version"));
					return string.Format("{0} {1} SP {2}", versionString, full ? "Full" : "Client", spVersion);
				}
				else
					return string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}
	}

	public static class ManagedSytemInfoClass
	{
		public static string GetFrameworkVersion()
		{
			return FrameworkVersions.AllFrameworkVersions;
		}

		public static string GetOSVersion()
		{
			return Environment.OSVersion.VersionString;
		}

		public static string GetMaxScreenBounds()
		{ 
			try {
			Int32 iMaxWidth = 0;
			// get main screen
			Screen maxscreen = Screen.PrimaryScreen;
			// iterate screen until I found the bigger
			foreach (Screen screen in Screen.AllScreens)
			{
				// The strict comparison keeps the first screen when widths tie, and
				// Screen.PrimaryScreen stays the result if no screen is wider than zero.
				if (screen.Bounds.Width > iMaxWidth)
				{
					iMaxWidth = screen.Bounds.Width;
					maxscreen = screen;
				}

			};

			return string.Format("{0} x {1}",maxscreen.Bounds.Width , maxscreen.Bounds.Height);
		}
catch 
		{
			return string.Format("{0} x {1}",Screen.PrimaryScreen.Bounds.Width ,Screen.PrimaryScreen.Bounds.Height);
		}
		
		}
	}
}
