/*
 * Runs and monitors an external updater program and maintains that program's files. Its location
 * and settings file are found through a registry key under HKLM. A FileSystemWatcher on a status
 * text file in the application folder parses numeric status codes into _StatusUpdater and raises
 * events; when the process exits, the exit handler makes the final decision between error and OK.
 * _FileWatcher, _ProcessUpdater, _FoundUpdateTxt and _StatusUpdater are shared by these two
 * handlers, and InitValues resets them. Other members write proxy settings into the updater's XML
 * config, query a web service for updates, and copy staged files out of an update subfolder.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Win32;
using System.Windows.Forms;
using MILATIA.Base.Helper;
using MILATIA.Cryptography;
using MILATIA.Net;

namespace MILATIA.Windows.Updater
{
	#region Class Updater
	/// <summary>
	/// Base Class, which can be inherit from Dll- and Exe-Updater-Handler
	/// </summary>
	public abstract class Updater
	{
		#region Events
		/// <summary>
		/// Event that is occurred when an error was raised
		/// </summary>
		public event NormGenericDelegate<UpdaterError> ErrorRaised;
		/// <summary>
		/// Event that is occurred when the application should close
		/// </summary>
		public event NormDelegate CloseApplication;
		/// <summary>
		/// Event that is occurred when the updater has been started
		/// </summary>
		public event NormDelegate UpdaterStarted;
		/// <summary>
		/// Event that is occurred when the updater has exited
		/// </summary>
		public event NormGenericDelegate<EUpdaterStatus> UpdaterExited;
		#endregion Events

		/// <summary>
		/// Checks the program for updates through the updater.
		/// </summary>
		public abstract EUpdaterStatus Check(ProgramInfo programInfo);

		#region Event Methoden
		/// <summary>
		/// The null checks let the class raise each event safely when nobody has subscribed to it.
		/// </summary>
		protected virtual void OnErrorRaised(UpdaterError error)
		{
			if (ErrorRaised != null)
				ErrorRaised(error);
		}

		protected virtual void OnCloseApplication()
		{
			if (CloseApplication != null)
				CloseApplication();
		}

		protected virtual void OnUpdaterStarted()
		{
			if (UpdaterStarted != null)
				UpdaterStarted();
		}

		protected virtual void OnUpdaterExited(EUpdaterStatus status)
		{
			if (UpdaterExited != null)
				UpdaterExited(status);
		}
		#endregion Event Methoden

		#region Member Variables
		protected FileSystemWatcher _FileWatcher;
		protected EUpdaterStatus _StatusUpdater;
		protected Process _ProcessUpdater;
		protected bool _FoundUpdateTxt;
		#endregion Member Variables

		#region Properties

		/// <summary>
		/// Takes the directory of the registered updater executable, so "C:\U\Upd.exe" yields
		/// "C:\U". Returns null when UpdaterFileName could not be read.
		/// </summary>
		protected virtual string UpdaterPath
		{
			get
			{
				LogHelper.Add("UpdaterFileName = "+UpdaterFileName);
				string updaterFileName = UpdaterFileName;
				if (updaterFileName != null)
					return new FileInfo(updaterFileName).DirectoryName;
				else
					return null;
			}
		}

		/// <summary>
		/// If the key or the value is missing, the resulting exception is caught, reported through
		/// ErrorRaised, and null is returned.
		/// </summary>
		protected virtual string UpdaterFileName
		{
			get
			{
				try {
					RegistryKey keyCompany = Registry.LocalMachine.OpenSubKey(UpdaterConstant.RegistryPathUpdater);
					return (string)keyCompany.GetValue(UpdaterConstant.RegistryEntryUpdaterApplication);
				} catch (Exception ex) {
					OnErrorRaised(new UpdaterError(System.Reflection.MethodInfo.GetCurrentMethod().Name, ex));
					return null;
				}
			}
		}

		/// <summary>
		/// Concatenates the registered Path value with PathConfig and FileConfig, so the value must
		/// end with a separator: "C:\U\" becomes "C:\U\XML\AppConfig.xml".
		/// </summary>
		protected virtual string UpdaterConfigFile
		{
			get
			{
				try {
					RegistryKey keyCompany = Registry.LocalMachine.OpenSubKey(UpdaterConstant.RegistryPathUpdater);
					return (string)keyCompany.GetValue(UpdaterConstant.RegistryEntryUpdaterPath)+ UpdaterConstant.PathConfig + UpdaterConstant.FileConfig;
				} catch (Exception ex) {
					OnErrorRaised(new UpdaterError(MethodBase.GetCurrentMethod().Name, ex));
					return null;
				}
			}
		}

		/// <summary>
		/// Any failure while reading the registry returns false instead of throwing.
		/// </summary>
		public static bool IsUpdaterInstalled
		{
			get
			{
                try
                {
                    RegistryKey keyCompany = Registry.LocalMachine.OpenSubKey(UpdaterConstant.RegistryPathUpdater);
                    return File.Exists((string)keyCompany.GetValue(UpdaterConstant.RegistryEntryUpdaterPath) + UpdaterConstant.FileUpdaterSettings);
                }
                catch
                {
                    return false;
                }
			}
		}
		#endregion Properties

		#region Properties Virtual
		public virtual EUpdaterStatus StatusUpdater
		{
			get
			{
				return _StatusUpdater;
			}
		}
		#endregion Properties Virtual

		#region Public Methoden
		/// <summary>
		/// The status starts at an error value, so a run in which the updater never reports a
		/// status still reads as a failure.
		/// </summary>
		public virtual void InitValues()
		{
			_FileWatcher = null;
			_StatusUpdater = EUpdaterStatus.ErrorGettingMilatiaUpdaterStatus;
			_ProcessUpdater = null;
			_FoundUpdateTxt = false;
		}
		#endregion Public Methoden

		#region Protected Methoden
		/// <summary>
		/// Watches only the communication file in Application.StartupPath and handles only Changed
		/// events. On failure it reports the current status and returns false.
		/// </summary>
		protected virtual bool FileWatcherInit()
		{
			try {
				_FileWatcher = new FileSystemWatcher(Application.StartupPath, UpdaterConstant.FileCommunication);
				_FileWatcher.Changed += new FileSystemEventHandler(FileWatcherChanged);
				_FileWatcher.EnableRaisingEvents = true;
				return true;
			} catch (Exception ex) {
				OnErrorRaised(new UpdaterError(System.Reflection.MethodInfo.GetCurrentMethod().Name, ex, _StatusUpdater));
				return false;
			}
		}

		/// <summary>
		/// FileSystemWatcher raises Changed on a thread-pool thread, so the handlers of the events
		/// raised here run there too. FileShare.ReadWrite allows the read while the updater still
		/// holds the file open. An empty file means Idle; any other text is parsed as an integer
		/// and cast to the enum.
		/// </summary>
		protected virtual void FileWatcherChanged(object sender, FileSystemEventArgs e)
		{
			try {
				StreamReader sr = new StreamReader(new FileStream(string.Format("{0}\\{1}", Application.StartupPath, UpdaterConstant.FileCommunication),
					FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
				string result = sr.ReadToEnd().Trim();
				sr.Close();
				_FoundUpdateTxt = true;
				if (result.Length == 0)
					_StatusUpdater = EUpdaterStatus.Idle;
				else
					_StatusUpdater = (EUpdaterStatus)Convert.ToInt32(result);
				// An Idle report while the updater process is still running is treated as Started.
				if (_StatusUpdater == EUpdaterStatus.Idle && _ProcessUpdater != null && !(_ProcessUpdater.HasExited))
					_StatusUpdater = EUpdaterStatus.Started;
				if (_StatusUpdater == EUpdaterStatus.Started)
					OnUpdaterStarted();
				// Any status in the numeric range from UpdateUpdater up to, but not including, OK
				// asks the application to close; watching stops first, so this is requested only
				// once.
				if (_StatusUpdater >= EUpdaterStatus.UpdateUpdater && _StatusUpdater < EUpdaterStatus.OK) {
					_FileWatcher.EnableRaisingEvents = false;
					OnCloseApplication();
				}
			} catch (Exception ex) {
				// Any read or parse failure, for example non-numeric text, stops the watcher for
				// good.
				_FileWatcher.EnableRaisingEvents = false;
				OnErrorRaised(new UpdaterError(System.Reflection.MethodInfo.GetCurrentMethod().Name, ex));
			}
		}

		protected virtual void ProcessUpdaterExited(object sender, EventArgs e)
		{
			_FileWatcher.EnableRaisingEvents = false;
			// If no status file was ever read, the run counts as a failure, whatever the exit
			// code.
			if (!_FoundUpdateTxt)
				_StatusUpdater = EUpdaterStatus.ErrorGettingMilatiaUpdaterStatus;
			// A negative status, NecessitiesUpdateNotPerformed or a negative exit code raises an
			// error and keeps the status; anything else becomes OK. UpdaterExited fires in both
			// cases.
			if (_StatusUpdater < 0 || _StatusUpdater == EUpdaterStatus.NecessitiesUpdateNotPerformed
				|| (_ProcessUpdater != null && _ProcessUpdater.ExitCode < 0))
				OnErrorRaised(new UpdaterError(MethodBase.GetCurrentMethod().Name, _StatusUpdater));
			else
				_StatusUpdater = EUpdaterStatus.OK;
			OnUpdaterExited(_StatusUpdater);
		}

		/// <summary>
		/// Picks the first item element whose GUID attribute equals the program's Guid, updates its
		/// attributes and saves the file in place. Any exception is reported as
		/// ErrorWriteConfigFile.
		/// </summary>
		protected virtual bool WriteProxySettings(string fileName, ProgramInfo programInfo)
		{
			try {
				XmlDocument doc = new XmlDocument();
				doc.Load(fileName);

				XmlNodeList lst = doc.GetElementsByTagName("item");
				XmlNode nd = null;
				XmlAttribute attr;

				for (int i = 0; i < lst.Count; i++)
					if (lst[i].Attributes["GUID"].Value == programInfo.Guid) {
						nd = lst[i];
						break;
					}
				if (nd == null) {
					OnErrorRaised(new UpdaterError(MethodBase.GetCurrentMethod().Name, EUpdaterStatus.ErrorFindAppInConfigFile));
					return false;
				}

				// Each attribute is reused when it exists and created otherwise. New attributes
				// are inserted after the previous one, which keeps the order SprachID, UseProxy,
				// ProxyModeInt and so on.
				attr = nd.Attributes["SprachID"];
				if (attr == null) {
					attr = doc.CreateAttribute("SprachID");
					nd.Attributes.Append(attr);
				}
				attr.Value = programInfo.SprachNr.ToString();
				attr = nd.Attributes["UseProxy"];
				if (attr == null) {
					attr = doc.CreateAttribute("UseProxy");
					nd.Attributes.InsertAfter(attr,
						nd.Attributes["SprachID"]);
				}
				attr.Value = programInfo.Proxy.UseProxy.ToString();
				// When no proxy is used, only UseProxy is written; proxy attributes left from
				// earlier saves stay unchanged.
				if (programInfo.Proxy.UseProxy) {
					attr = nd.Attributes["ProxyModeInt"];
					if (attr == null) {
						attr = doc.CreateAttribute("ProxyModeInt");
						nd.Attributes.InsertAfter(attr, nd.Attributes["UseProxy"]);
					}
					attr.Value = ((int)programInfo.Proxy.ProxyMode).ToString();
					attr = nd.Attributes["ProxyAuthModeInt"];
					if (attr == null) {
						attr = doc.CreateAttribute("ProxyAuthModeInt");
						nd.Attributes.InsertAfter(attr, nd.Attributes["ProxyModeInt"]);
					}
					attr.Value = ((int)programInfo.Proxy.ProxyAuthMode).ToString();
					attr = nd.Attributes["ProxyAdress"];
					if (attr == null) {
						attr = doc.CreateAttribute("ProxyAdress");
						nd.Attributes.InsertAfter(attr, nd.Attributes["ProxyAuthModeInt"]);
					}
					attr.Value = programInfo.Proxy.ProxyAdress;
					attr = nd.Attributes["EncProxyUserName"];
					if (attr == null) {
						attr = doc.CreateAttribute("EncProxyUserName");
						nd.Attributes.InsertAfter(attr, nd.Attributes["ProxyAdress"]);
					}
					// User name, password and domain are stored only after encryption with
					// Rijndael.EncryptString.
					attr.Value = MILATIA.Cryptography.Rijndael.EncryptString(programInfo.Proxy.ProxyUserName);
					attr = nd.Attributes["EncProxyUserPassword"];
					if (attr == null) {
						attr = doc.CreateAttribute("EncProxyUserPassword");
						nd.Attributes.InsertAfter(attr, nd.Attributes["EncProxyUserName"]);
					}
					attr.Value = MILATIA.Cryptography.Rijndael.EncryptString(programInfo.Proxy.ProxyUserPassword);
					attr = nd.Attributes["EncProxyDomain"];
					if (attr == null) {
						attr = doc.CreateAttribute("EncProxyDomain");
						nd.Attributes.InsertAfter(attr, nd.Attributes["EncProxyUserPassword"]);
					}
					attr.Value = MILATIA.Cryptography.Rijndael.EncryptString(programInfo.Proxy.ProxyDomain);
				}

				doc.Save(fileName);

				return true;
			} catch (Exception ex) {
				OnErrorRaised(new UpdaterError(MethodBase.GetCurrentMethod().Name, ex, EUpdaterStatus.ErrorWriteConfigFile));
				return false;
			}
		}
		#endregion Protected Methoden

		#region Static Methoden
		/// <summary>
		/// Returns the web service's raw answer; GetUpdateStatus reads an empty answer as no
		/// update.
		/// </summary>
		public static string GetUpdateVersion(string guid, string version, MILATIA.Net.Proxy proxy, bool KeepAlive, bool Expect100Cont)
		{
            MILATIA.Windows.WebSvcUpdater.Updater updater = new MILATIA.Windows.WebSvcUpdater.Updater();
            MILATIA.Windows.WebSvcUpdater.ManagedUpdateRequest req = new MILATIA.Windows.WebSvcUpdater.ManagedUpdateRequest();
			updater.Url = UrlWebSvcUpdater;
			updater.KeepAlive = KeepAlive;
			updater.Expect100Continue = Expect100Cont;
			updater.Proxy = proxy.GetWebProxy(UrlWebSvcUpdater);
			req.Guid = guid;
			req.Version = version;
			return updater.CheckForUpdate(req);
		}

		/// <summary>
		/// Any non-empty answer from CheckForUpdate means UpdateAvailable. Service and registry
		/// exceptions are not caught here and reach the caller.
		/// </summary>
		public static EUpdaterStatus GetUpdateStatus(string guid, string version, MILATIA.Net.Proxy proxy, bool KeepAlive = true, bool Expect100Cont = true)
		{
            MILATIA.Windows.WebSvcUpdater.Updater updater = new MILATIA.Windows.WebSvcUpdater.Updater();
            MILATIA.Windows.WebSvcUpdater.ManagedUpdateRequest req = new MILATIA.Windows.WebSvcUpdater.ManagedUpdateRequest();
			updater.Url = UrlWebSvcUpdater;
			updater.Proxy = proxy.GetWebProxy(UrlWebSvcUpdater);
			req.Guid = guid;
			req.Version = version;
			updater.KeepAlive = KeepAlive;
			updater.Expect100Continue = Expect100Cont;
			if (updater.CheckForUpdate(req) != "")
				return EUpdaterStatus.UpdateAvailable;
			return EUpdaterStatus.NoUpdate;
		}

		/// <summary>
		/// Loads the updater's .config file from the registered Path and walks the first
		/// applicationSettings element down to its setting nodes. The name is compared
		/// case-insensitively by upper-casing both sides, and the matching setting's first child
		/// text is returned. If no setting matches, the result is an empty string; a missing key or
		/// file throws.
		/// </summary>
		static private string UrlWebSvcUpdater
		{
			get
			{
				System.Configuration.ConfigXmlDocument doc = new System.Configuration.ConfigXmlDocument();
				doc.Load(Registry.LocalMachine.OpenSubKey(UpdaterConstant.RegistryPathUpdater).GetValue(UpdaterConstant.RegistryEntryUpdaterPath)
					+ UpdaterConstant.FileUpdaterSettings);
				XmlNodeList applicationSettings = doc.GetElementsByTagName("applicationSettings");
				foreach (XmlNode applicationSetting in applicationSettings[0].SelectSingleNode(UpdaterConstant.ConfigEntryProperties).SelectNodes(UpdaterConstant.ConfigEntrySetting)) {
					if (applicationSetting.Attributes.GetNamedItem("name").Value.ToUpper() ==
						UpdaterConstant.ConfigEntrySettingName.ToUpper())
						return applicationSetting.ChildNodes[0].InnerText;
				}
				return "";
			}
		}

		/// <summary>
		/// True only when the staging subfolder contains at least one file directly; subfolders
		/// alone do not count.
		/// </summary>
		public virtual bool IsUpdaterUpdate()
		{
			DirectoryInfo dirUpdater;
			string path = UpdaterPath;
			if (Directory.Exists(path + @"\" + UpdaterConstant.PathUpdaterUpdate)) {
				dirUpdater = new DirectoryInfo(path + @"\" + UpdaterConstant.PathUpdaterUpdate);
				if (dirUpdater.GetFiles() != null && dirUpdater.GetFiles().Length > 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The status starts as an error and becomes CopyUdaterUpdate once the updater folder
		/// exists. A failed copy keeps the error status. With no staging folder the result is OK, a
		/// missing updater folder yields an error, and the staging folder is cleared only after
		/// every copy succeeded.
		/// </summary>
		public virtual EUpdaterStatus UpdateUpdater()
		{
			try {
				DirectoryInfo direct, dirUpdater;
				EUpdaterStatus returnStatus = EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate;
				string path = UpdaterPath;

				if (Directory.Exists(path)) {
					returnStatus = EUpdaterStatus.CopyUdaterUpdate;
					direct = new DirectoryInfo(path);
					if (Directory.Exists(path + @"\" + UpdaterConstant.PathUpdaterUpdate)) {
						dirUpdater = new DirectoryInfo(path + @"\" + UpdaterConstant.PathUpdaterUpdate);
						int amount = dirUpdater.GetFiles().Length;
						MILATIA.Base.Helper.LogHelper.Add(amount + " Anzahl Dateien in " + path + @"\" + UpdaterConstant.PathUpdaterUpdate);
						if (CopyFileToDirectoy(path, dirUpdater.GetFiles(), direct) == EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate)
							returnStatus = EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate;
						foreach (DirectoryInfo dir in dirUpdater.GetDirectories()) {
							// Each top-level subfolder of the staging folder is copied into the
							// updater folder, with the staging path stripped from its full name to
							// get the relative path.
							if (TraverseFolderToCopyFiles(path, path, path + @"\" + UpdaterConstant.PathUpdaterUpdate, dir, path + @"\" + UpdaterConstant.PathUpdaterUpdate) == EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate)
								returnStatus = EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate;
						}
						if (returnStatus != EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate)
							this.ClearUpdateFolder(path + @"\" + UpdaterConstant.PathUpdaterUpdate);
					}
					if (returnStatus != EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate)
						returnStatus = EUpdaterStatus.OK;
				}
				return returnStatus;
			} catch {
				return EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate;
			}
		}

		/// <summary>
		/// Blocks the caller until the process ends and returns its exit code cast to the status
		/// enum. On OS major version 6 and later, the "runas" verb requests elevation.
		/// </summary>
		public virtual EUpdaterStatus ExecuteUpdateUpdater()
		{
			Process processUpdateUpdater =
			new Process();

			processUpdateUpdater.StartInfo = new ProcessStartInfo();

			//Execution command
			processUpdateUpdater.StartInfo.FileName = UpdaterConstant.FileUpdateUpdater;

			//Hide window
			processUpdateUpdater.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

			//Run application elevated
			if (Environment.OSVersion.Version.Major >= 6)
				processUpdateUpdater.StartInfo.Verb = "runas";

			processUpdateUpdater.Start();
			//Wait for close the process before continue
			processUpdateUpdater.WaitForExit();
			return (EUpdaterStatus)processUpdateUpdater.ExitCode;
		}

		/// <summary>
		/// Our folder are readonly so we have do delete all readonly status
		/// </summary>
		private void ClearUpdateFolder(string updaterPath)
		{
			// Clears the read-only flag on the top-level files and subfolders, then deletes the
			// staging folder recursively. Any failure is only logged.
			try {
				if (Directory.Exists(updaterPath)) {
					var dirUpdater = new DirectoryInfo(updaterPath);
					if (dirUpdater != null && dirUpdater.Exists) {
						foreach (FileInfo fInfo in dirUpdater.GetFiles()) {
							fInfo.IsReadOnly = false;
						}
						foreach (DirectoryInfo dInfo in dirUpdater.GetDirectories()) {
							if ((dInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) dInfo.Attributes -= FileAttributes.ReadOnly;
							dInfo.Delete(true);
						}
						dirUpdater.Delete(true);
					}
				}
			}
			catch (Exception ex) {
				MILATIA.Base.Helper.LogHelper.Add(ex.Message + " - " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Rebuilds direct's relative path by removing RemovePath's full name: "C:\U\_Update\lang"
		/// minus "C:\U\_Update" gives "\lang". It then creates "C:\U\lang" and copies each file
		/// there with overwrite. A failed file marks the result but does not stop the copy;
		/// subfolders are handled recursively, and a folder named like the staging folder is
		/// skipped.
		/// </summary>
		public EUpdaterStatus TraverseFolderToCopyFiles(string AppPath, string ToCopyPath, string FromCopyPath, DirectoryInfo direct, string RemovePath)
		{
			EUpdaterStatus returnStatus = EUpdaterStatus.CopyUdaterUpdate;
			string strNewPath = direct.FullName;
			strNewPath = strNewPath.Replace(new DirectoryInfo(RemovePath).FullName, "");
			if (strNewPath.IndexOf(@"\", 0) == -1 || strNewPath.IndexOf(@"\", 0) > 1)
				strNewPath.Insert(0, @"\");
			if (direct.Name != UpdaterConstant.PathUpdaterUpdate) {
				if (Directory.Exists(ToCopyPath + @"\" + strNewPath) == false) {
					Directory.CreateDirectory(ToCopyPath + @"\" + strNewPath);
				}

				DirectoryInfo dirsub = new DirectoryInfo(FromCopyPath + @"\" + strNewPath);

				foreach (System.IO.FileInfo oFile in dirsub.GetFiles()) {
					try {
						DeakivReadOnly(ToCopyPath + strNewPath + @"\" + oFile.Name);
						oFile.CopyTo(ToCopyPath + strNewPath + @"\" + oFile.Name, true);
					}
					catch {
						returnStatus = EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate;
					}
				}

				foreach (DirectoryInfo dirsubsrc in dirsub.GetDirectories()) {
					if (this.TraverseFolderToCopyFiles(AppPath, ToCopyPath, FromCopyPath, dirsubsrc, RemovePath) == EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate)
						returnStatus = EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate;
				}
			}
			return returnStatus;
		}

		/// <summary>
		/// Our folder are readonly so we have do delete all readonly status
		/// </summary>
		private void DeakivReadOnly(string Filepath)
		{
			// Only the read-only bit is removed and other attributes are kept; a file that does
			// not exist yet is left alone so that the copy can create it.
			if (System.IO.File.Exists(Filepath)) {
				FileAttributes fileattribute = System.IO.File.GetAttributes(Filepath);
				if ((fileattribute & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
					fileattribute &= ~FileAttributes.ReadOnly;
					System.IO.File.SetAttributes(Filepath, fileattribute);

				}
			}
		}

		/// <summary>
		/// Copies each file into direct, overwriting existing files. The first failure ends the
		/// loop and returns the error status, and files already copied stay in place.
		/// </summary>
		public EUpdaterStatus CopyFileToDirectoy(string AppPath, System.IO.FileInfo[] FInfo, DirectoryInfo direct)
		{
			try {
				foreach (System.IO.FileInfo oFile in FInfo) {
					LogHelper.Add((direct == null ? null : direct.ToString()) + @"\" + oFile.Name);
					DeakivReadOnly((direct == null ? null : direct.ToString()) + @"\" + oFile.Name);
					oFile.CopyTo((direct == null ? null : direct.ToString()) + @"\" + oFile.Name, true);
				}
				return EUpdaterStatus.CopyUdaterUpdate;
			}
			catch {
				return EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate;
			}
		}
		#endregion Static Methoden
	}
	#endregion Class Updater

	#region Class UpdaterConstant
	/// <summary>
	/// File names, registry locations and config keys shared by the updater code.
	/// </summary>
	public class UpdaterConstant
	{
		public const string FileCommunication = "Update.txt";
		public const string FileConfig = "AppConfig.xml";
		public const string FileUpdaterSettings = "MILATIA.WinApp.Updater.exe.config";
		public const string PathConfig = @"XML\";
		public const string PathUpdaterUpdate = @"_Update";
		public const string RegistryPathUpdater = @"Software\Milatia Gmbh\Updater";
		public const string RegistryEntryUpdaterApplication = "Application";
		public const string RegistryEntryUpdaterPath = "Path";
		public const string ConfigEntryProperties = "MILATIA.WinApp.Updater.Properties.Settings";
		public const string ConfigEntrySetting = "setting";
		public const string ConfigEntrySettingName = "MILATIA_WinApp_Updater_VersionChecker_Service";
		public const string FileUpdateUpdater = "MILATIA.WinApp.UpdateUpdater.exe";
	}
	#endregion Class UpdaterConstant

	#region Class UpdaterError
	/// <summary>
	/// Describes a failure for ErrorRaised subscribers. Without an explicit status, the status
	/// defaults to ErrorGettingMilatiaUpdaterStatus; the status-only constructor leaves Exception
	/// null.
	/// </summary>
	public class UpdaterError
	{
		private string _FunctionName;

		private Exception _Exception;

		private EUpdaterStatus _UpdaterStatus;

		public UpdaterError(string functionName, Exception exception)
		{
			_FunctionName = functionName;
			_Exception = exception;
			_UpdaterStatus = EUpdaterStatus.ErrorGettingMilatiaUpdaterStatus;
		}

		public UpdaterError(string functionName, EUpdaterStatus updaterStatus)
		{
			_FunctionName = functionName;
			_UpdaterStatus = updaterStatus;
			_Exception = null;
		}

		public UpdaterError(string functionName, Exception exception, EUpdaterStatus updaterStatus)
		{
			_FunctionName = functionName;
			_Exception = exception;
			_UpdaterStatus = updaterStatus;
		}

		public string FunctionName
		{
			get { return _FunctionName; }
		}

		public Exception Exception
		{
			get { return _Exception; }
		}

		public EUpdaterStatus UpdaterStatus
		{
			get { return _UpdaterStatus; }
		}
	}
	#endregion Class UpdaterError
}
