namespace MILATIA.Base.IO
{
	/// <summary>
	/// Enthält statische Eigenschaften die verschiedene Pfade (Environment-Klasse) liefern,
	/// wobei die TDS- oder MILATIA-Ordner (abhängig von der Desktopanwendung - 7s bzw. eTecs) berücksichtigt sind.
	/// </summary>
	public class ManagedEnvironment
	{
		/// <summary>
		/// Ersatz für Application.UserAppDataPath, der zusätzlich aus folgenden Ebenen besteht:
		///  - Application Data
		///  - MILATIA
		///  - [7s|eTecs]
		/// Bsp.: C:\Users\[USERNAME]\AppData\Roaming\MILATIA\[7s|eTecs]
		/// </summary>
		public static string UserAppDataPath
		{
			get
			{
				string p1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
				string p2 = System.Windows.Forms.Application.CompanyName;
				string p3 = System.Windows.Forms.Application.ProductName;

				string appDataPath = string.Empty;
				if(!string.IsNullOrEmpty(p1))
				{
					appDataPath = p1;
				}
				// If the special folder was empty, the result starts with "\" and so points to the
				// root of the current drive.
				if(!string.IsNullOrEmpty(p2))
				{
					appDataPath += (@"\" + p2);
				}
				if(!string.IsNullOrEmpty(p3))
				{
					appDataPath += (@"\" + p3);
				}

				// Failure to create the folder is swallowed and the path is still returned.
				// Callers must not assume the folder exists.
				try
				{
					if(!System.IO.Directory.Exists(appDataPath))
					{
						System.IO.Directory.CreateDirectory(appDataPath);
					}
				}
				catch
				{ }

				return appDataPath;
			}
		}

		/// <summary>
		/// Ersatz für Application.LocalUserAppDataPath, der zusätzlich aus folgenden Ebenen besteht:
		///  - Local Settings\Application Data
		///  - MILATIA
		///  - [7s|eTecs]
		/// Bsp.: C:\Users\[USERNAME]\AppData\Local\MILATIA\[7s|eTecs]]
		/// </summary>
		public static string LocalUserAppDataPath
		{
			// Same rules as UserAppDataPath, but based on the local, non-roaming AppData folder.
			get
			{
				string p1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
				string p2 = System.Windows.Forms.Application.CompanyName;
				string p3 = System.Windows.Forms.Application.ProductName;

				string appDataPath = string.Empty;
				if(!string.IsNullOrEmpty(p1))
				{
					appDataPath = p1;
				}
				if(!string.IsNullOrEmpty(p2))
				{
					appDataPath += (@"\" + p2);
				}
				if(!string.IsNullOrEmpty(p3))
				{
					appDataPath += (@"\" + p3);
				}

				try
				{
					if(!System.IO.Directory.Exists(appDataPath))
					{
						System.IO.Directory.CreateDirectory(appDataPath);
					}
				}
				catch
				{ }

				return appDataPath;
			}
		}

		/// <summary>
		/// Ersatz für Application.CommonAppDataPath, der zusätzlich aus folgenden Ebenen besteht:
		///  - CommonAppData
		///  - MILATIA
		///  - [7s|eTecs]
		/// Bsp.: C:\ProgramData\MILATIA\[7s|eTecs]
		/// </summary>
		public static string CommonAppDataPath
		{
			// Same rules as UserAppDataPath, but machine-wide. Creating it may fail for users
			// without write rights there; the path is returned anyway.
			get
			{
				string p1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
				string p2 = System.Windows.Forms.Application.CompanyName;
				string p3 = System.Windows.Forms.Application.ProductName;

				string appDataPath = string.Empty;
				if(!string.IsNullOrEmpty(p1))
				{
					appDataPath = p1;
				}
				if(!string.IsNullOrEmpty(p2))
				{
					appDataPath += (@"\" + p2);
				}
				if(!string.IsNullOrEmpty(p3))
				{
					appDataPath += (@"\" + p3);
				}

				try
				{
					if(!System.IO.Directory.Exists(appDataPath))
					{
						System.IO.Directory.CreateDirectory(appDataPath);
					}
				}
				catch
				{ }

				return appDataPath;
			}
		}
	}
}
