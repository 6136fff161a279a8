/*
 * Runs a two-stage update from one Windows form: the constructor reads settings from
 * Program._ArgApp or from AppConfig.xml and builds the proxy, then Load checks whether the updater
 * itself has a newer build before UpdateApp turns to the target application. UpdateApp sends the
 * local file list with MD5 hashes to the version web service, fills the file grid and hands the
 * returned URLs to a DITS download job. Two background threads poll that job to update the time
 * and progress labels. The job's completion event hashes the downloads again, queues mismatches
 * again, then backs up, unzips and copies the files. Static flags tie these steps to the closing
 * logic.
 */
using System;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.Configuration;
using System.Runtime.InteropServices;

using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;

using MILATIA.WinApp.Updater.VersionChecker;
using MILATIA.Globalization;
using MILATIA.Windows.Forms;
using MILATIA.Windows.Updater;
using MILATIA.Cryptography;
using MILATIA.DITS;
using MILATIA.Net;
using MILATIA.Diagnostics;
using MILATIA.Data;
using MILATIA.IO;



namespace MILATIA.WinApp.Updater
{
    /// <summary>
    /// Das FormMain ist die Applikation des Hosts für den Client UPDATE. Es lädt, fall angewählt die Configdatei und 
    /// startet dann die Prozedur des Updates. Es vergleicht die Dateiversionen und lädt bei Bedarf die aktuelle Version herunter. Wurden alle Dateien 
    /// überprüft und heruntergeladen wird geprüft ob Dateien wärend der Operation geändert wurden (MD5Sum). Wenn ja werden 
    /// diese erneut heruntergeladen. Wenn nein wird das Update in die zu ändernde Applikation kopiert.
    /// </summary>
    public class FormMain:ManagedForm
    {
        
        
        /// <summary>
        /// Set to 1 by UpdateApp when the service reports a newer version and to 0 when there is
        /// none, and LoadConfig sets it to an EUpdaterStatus error code. Being public static, it
        /// stays readable after the form instance is gone.
        /// </summary>
        public static int _ReturnCode = 0; 
        /// <summary>
        /// Every localized string and message box in the form comes from this one loader. The
        /// constructor hands it to the base form's LanguageManager, and SetLanguage picks its
        /// language with a fallback to language number 4.
        /// </summary>
        public static LanguageDataSetLoader _languageManager = new LanguageDataSetLoader();  
        public static bool _BitsActiv = false;
        /// <summary>
        /// Status logger: each step writes an EUpdaterStatus code under the folder passed in. That
        /// folder is the application folder for client updates and the updater's startup folder for
        /// its own update.
        /// </summary>
        public static Update_txt _UpdateTxt = new Update_txt();
        /// <summary>
        /// Download folder for the updater's own update, a _Update folder beside the running exe.
        /// It is kept apart from Program._ArgApp.UpdatePath, which lies under the target
        /// application.
        /// </summary>
        public static string _UpdaterUpdatePath = Application.StartupPath + "\\_Update\\";
        /// <summary>
        /// Set to the instance at the end of the constructor, so static code can reach the open
        /// form.
        /// </summary>
        public static FormMain m_me;
        private WindowsService _WS = new WindowsService();
        /// <summary>
        /// Ends the RefreshTime loop when true. FormClosing uses it to decide whether to start the
        /// target application again. ReturnStatusSettings clears it.
        /// </summary>
        private static bool _UpdateFinished = false;
        /// <summary>
        /// Ends the RefreshJobs polling loop when true. FormClosing and ReturnStatusSettings set or
        /// clear it.
        /// </summary>
        private static bool _UpdateCancel = false;
        /// <summary>
        /// Any failing step sets this flag. It stops the RefreshJobs loop, and it makes FormClosing
        /// skip its closing question and the application restart. ReturnStatusSettings clears it at
        /// the start of each new run.
        /// </summary>
        public static bool _UpdateError = false;
        /// <summary>
        /// The server's file list for the current job. CheckMD5Sum compares every downloaded file
        /// against each entry. CreateJobWithErrorFiles replaces it with the failed entries only, so
        /// a retry checks just those.
        /// </summary>
        private ManagedFile[] _UpdateFiles;
        /// <summary>
        /// Average transfer rate in KB per second, recomputed on every UpdateFileInfo pass and
        /// reset to 0 by ReturnStatusSettings.
        /// </summary>
        private double _DurchschnittsGesch = 0;
        /// <summary>
        /// Helper that saves and restores backups, copies update files into the application folder
        /// and deletes folder contents.
        /// </summary>
        private Backup _BU = new Backup();
        /// <summary>
        /// Clock ticks at the start of the download. CreateJob sets it just before the time thread
        /// starts, and a retry job keeps it, so elapsed time runs on across retries.
        /// </summary>
        private long _StartZeit;
        // This bool will be used if there are no updates
        private bool NoUpdate = false;
        // This bool ist true if the main form of the application will be started for the second time
        // To try avoid oszillation
        private bool SecondTime = false;
        // This variable counts the download attempts for files that are not in order with the MD5Sum
        private int CountTrying=1;
        // This dictionarie is needed to get the right row index in the infragistics datagrid of the downloaded filename.
        // In the dictionarie the downloaded filename is the key of the row, and the row index is the value. 
        private Dictionary<string, int> _DicFileRow;
        // This list is needet when the downloaded files ist not in order with the MD5Sum
        private List<ManagedFile> _ErrorUpdateFiles;
        /// <summary>
        /// Elapsed ticks since _StartZeit. Both RefreshTime and UpdateFileInfo write it, from their
        /// own threads.
        /// </summary>
        private long _VerstrZeit;
        // The web service client that checks for updates and provides the files to download
        private VersionChecker.Updater _VCService = new VersionChecker.Updater();
        // This bool is true while the updater itself is being updated
        private bool _GetUpdaterUpdate = false;
        /// <summary>
        /// Created in FormMain_Load with its JobError and JobCompleted handlers attached. Those
        /// events carry the flow on once a download ends.
        /// </summary>
        private DITSManager _DITSManager;
        /// <summary>
        /// The current download job. CreateJob creates it, CreateJobWithErrorFiles adds files to
        /// the same job and starts it again, and ReturnStatusSettings resets it.
        /// </summary>
        private DITSJob _DITSJob;
        // This thread is for updating the downloading informations
        private Thread _TActuliaze = null;
        // This thread is for updating the timeinformations
        private Thread _TTime = null;
        /// <summary>
        /// Domain that convert.exe runs in; it is unloaded and set back to null after each use.
        /// </summary>
        private AppDomain _AppDom;
        // This int will be setted to 0, if there do not come a job. 1 if there will be a new appdomain and 
        // 2 if the new appdomain is unloaded or 3 if the new appdomain is throw an unhandledexception
        private int CorrectCon = 0;
        // Here comes the delegate for the event to update the file's downloading informations.
        public event FileProgressChangedDelegate FileProgressChanged;

        
        /// <summary>
        /// The helper form shown during start-up and used for message boxes while the main form is not ready
        /// </summary>
        public HelpForm HF;

        /// <summary>
        /// This funktion opens the configuration file and makes the configuration for the application
        /// </summary>
        [VersionControl("2006-04-03", EDeveloper.MelveTec, EChanges.AddedAndChanged,
                        "Added")]
        private bool LoadConfig()
        {

            // Returns true when no config file is used or when the file was read. Returns false
            // for an empty application name or a missing AppConfig.xml. A proxy failure rethrows
            // instead, so the exception reaches the constructor's caller.
            bool erg = true;
            if (Program._ArgApp.UseConfig == true)
            {
                // An empty name cannot match any ApplicationName attribute. This branch only logs
                // and returns false, and the constructor sets _UpdateError from that return value.
                if (Program._ArgApp.Name == null || Program._ArgApp.Name == "")
                {
                    _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.ErrorNoAppConfigFound);
                    if (Program._ArgApp.NoMessage == false)
                        HF.ShowMessageBox(50, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                          System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
                // AppConfig.xml is always looked up in the XML folder under the updater's startup
                // folder, not under the target application.
                if (!File.Exists(Application.StartupPath + "\\XML\\AppConfig.xml"))
                {
                    _UpdateError = true;
                    _ReturnCode = (int)EUpdaterStatus.ErrorFindAppInConfigFile;
                    if (Program._ArgApp.NoMessage == false)
                        ShowMessageBox(57, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                       System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
                TextReader txtRead = new StreamReader(Application.StartupPath + "\\XML\\AppConfig.xml");
                XmlDocument doc = new XmlDocument();
                // A null XmlResolver stops the document from fetching external DTDs or entities
                // while it loads.
                doc.XmlResolver = null;
                doc.Load(txtRead);
                // Pumps pending window messages and repaints the form between reading the file and
                // walking its nodes.
                Application.DoEvents();
                this.Focus();
                this.Invalidate();

                // Only the children of the root's first child are scanned. Each must carry
                // ApplicationName, ApplicationPath, GUID, SprachID and UseProxy; a missing
                // attribute gives a null from the indexer and a NullReferenceException on .Value.
                // There is no break, so with duplicate names every match is applied and the last
                // one wins.
                foreach (XmlNode Node in doc.DocumentElement.ChildNodes.Item(0))
                {
                    // Upper-casing both sides makes the match ignore case. The culture swap in the
                    // constructor keeps this from following Turkish casing rules.
                    if (Node.Attributes["ApplicationName"].Value.ToUpper() == Program._ArgApp.Name.ToUpper())
                    {
                        // The command-line name is replaced by the config's spelling, so later
                        // path joins, process lookups and the window title use that spelling.
                        Program._ArgApp.Name = Node.Attributes["ApplicationName"].Value;
                        Program._ArgApp.Path = Node.Attributes["ApplicationPath"].Value;
                        // The search starts two characters from the end, so only the last two
                        // characters are checked. For "C:\App" (length 6) it looks at "pp", finds
                        // no backslash and appends one. For "C:\App\" it finds the backslash at
                        // index 6 and leaves the path as it is. A path shorter than two characters
                        // gives a negative start index and IndexOf throws.
                        if (Program._ArgApp.Path.IndexOf(@"\", Program._ArgApp.Path.Length - 2)
                                                         == -1)
                            Program._ArgApp.Path += @"\";
                        Program._ArgApp.GUID = Node.Attributes["GUID"].Value;
                        // The language number is parsed as Int16 and UseProxy as a bool. A
                        // malformed value throws FormatException from Convert.
                        Program._ArgApp.SprachID = Convert.ToInt16(Node.Attributes["SprachID"].Value);
                        Program._ArgApp.useproxy = Convert.ToBoolean(Node.Attributes["UseProxy"].Value);
                        // A missing folder or a missing executable sets _UpdateError and the
                        // return code, but the proxy setup below still runs. The constructor then
                        // finds _UpdateError already set.
                        if (!Directory.Exists(Program._ArgApp.Path))
                        {
                            _UpdateError = true;
                            _ReturnCode = (int)EUpdaterStatus.ErrorWrongAppPathInConfig;
                            if (Program._ArgApp.NoMessage == false)
                                ShowMessageBox(36, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                               System.Windows.Forms.MessageBoxIcon.Error);
                        }else
                        {
                            if (!File.Exists(Program._ArgApp.Path + Program._ArgApp.Name))
                            {
                                _UpdateError = true;
                                if (Program._ArgApp.NoMessage == false)
                                    ShowMessageBox(36, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                                   System.Windows.Forms.MessageBoxIcon.Error);
                                _ReturnCode = (int)EUpdaterStatus.ErrorWrongAppPathInConfig;
                            }
                        }
                        
                        MILATIA.Net.Proxy proxy;

                        // The proxy is built from the same node. The address is read only in
                        // Manuel mode, and the three credential attributes only for Basic
                        // authentication. Each credential goes through Rijndael.DecryptString only
                        // when it is not empty; empty ones are left unset.
                        try
                        {
                            proxy = new MILATIA.Net.Proxy();
                            proxy.UseProxy = Program._ArgApp.useproxy.Value;
                            if (proxy.UseProxy == true)
                            {
                                proxy.ProxyMode = (EProxyMode)Convert.ToInt32(Node.Attributes["ProxyModeInt"].Value);
                                if (proxy.ProxyMode == EProxyMode.Manuel)
                                    proxy.ProxyAdress = Node.Attributes["ProxyAdress"].Value;

                                proxy.ProxyAuthMode = (EProxyAuthMode)Convert.ToInt32(Node.Attributes["ProxyAuthModeInt"].Value);

                                if (proxy.ProxyAuthMode == EProxyAuthMode.Basic)
                                {
                                    if (Node.Attributes["EncProxyUserName"].Value != "")
                                        proxy.ProxyUserName = Rijndael.DecryptString(Node.Attributes["EncProxyUserName"].Value);
                                    if (Node.Attributes["EncProxyUserPassword"].Value != "")
                                        proxy.ProxyUserPassword = Rijndael.DecryptString(Node.Attributes["EncProxyUserPassword"].Value);
                                    if (Node.Attributes["EncProxyDomain"].Value != "")
                                        proxy.ProxyDomain = Rijndael.DecryptString(Node.Attributes["EncProxyDomain"].Value);
                                }
                            }
                            // The proxy goes both to the web service client and to
                            // Program._ArgApp. GetUpdaterUpdate and CreateJob read it from those
                            // places.
                            _VCService.Proxy = proxy.GetWebProxy(_VCService.Url);
                            Program._ArgApp.Proxy = proxy;
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the proxy setup shows a box through HF, logs
                            // FalscherProxy and rethrows wrapped in an ApplicationException, so
                            // construction of the form fails.
                            if (Program._ArgApp.NoMessage == false)
                                HF.ShowMessageBox(51, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                                  System.Windows.Forms.MessageBoxIcon.Error);
                            _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.FalscherProxy);
                            erg = false;

                            throw new ApplicationException(ex.Message, ex);
                        }
                    }
                }
                    
                // The title uses the name as spelled in the config.
                UpdateTextForm("Update - " + Program._ArgApp.Name);

                txtRead.Close();
                return true;
            }
            else
            {
                erg = true;
            }
            return erg;
        }
        /// <summary>
        /// This constructor creates all tasks, to load the configurationfile, to create the updater from the host and the client from the updater
        /// </summary>
        public FormMain()
        {
            // Gives the base form the shared loader, so its localized controls and message boxes
            // resolve text IDs through it.
            LanguageManager = _languageManager;
            // Under tr-TR, ToUpper maps "i" to a dotted capital I. Comparisons against upper-case
            // literals, such as the updater's exe name in the job handlers, would then fail, so
            // the thread culture is switched to en-US first.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "tr-TR")
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US", false);
            
            // HF is shown first and acts as the message box owner for LoadConfig and
            // CreateProxyObject, while the main form has no controls yet. FormMain_Load hides it
            // once the main form is ready.
            HF = new HelpForm();
            HF.Show();
            // Any Update.txt and UpdateFull.txt left in the application folder are removed before
            // the first status entry of this run is written.
            if (File.Exists(Program._ArgApp.Path + "Update.txt"))
                File.Delete(Program._ArgApp.Path + "Update.txt");
            if (File.Exists(Program._ArgApp.Path + "UpdateFull.txt"))
                File.Delete(Program._ArgApp.Path + "UpdateFull.txt");
           
            // Without a config file, the proxy comes from command-line fields. With one,
            // LoadConfig supplies the name, path, language and proxy, and a false return marks the
            // run as failed.
            if (Program._ArgApp.UseConfig == false)
            {
                CreateProxyObject();
            }
            else
            {
                if (!LoadConfig())
                {
                    _UpdateError = true;
                }
            }
            // Idle and then Started are logged only when start-up has not failed.
            if(_UpdateError == false)
            {
                _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.Idle);
                _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.Started);
            }

            
            
            // UpdatePath and BackupPath are derived after LoadConfig, so they follow any path it
            // replaced. Path must end in a backslash for these joins to work.
            InitializeComponent();
            UpdateTextForm("Update - " + Program._ArgApp.Name);
            Program._ArgApp.UpdatePath = Program._ArgApp.Path + @"_Update\";
            Program._ArgApp.BackupPath = Program._ArgApp.Path + @"_Backup\";
            m_me = this;
            GB_Main.Parent = this;
            // UpdateFileInfo raises this event from the polling thread. The handler writes to grid
            // rows through Invoke wrappers.
            this.FileProgressChanged += new FileProgressChangedDelegate(FormMain_FileProgressChanged);
            // The optional header image is read into memory first, so the image file itself is not
            // held open. The MemoryStream is not disposed, and Image.FromStream needs the stream
            // for as long as the image lives.
            if (Program._ArgApp.ImagePfad != "")
            {
                if (File.Exists(Program._ArgApp.ImagePfad))
                {
                    Byte[] bytes = File.ReadAllBytes(Program._ArgApp.ImagePfad);
                    System.IO.MemoryStream MS = new System.IO.MemoryStream(bytes);
                    PB_Frame.BackgroundImage = Image.FromStream(MS);
                }
            }
            // The colour is given as "R|G|B", for example "0|0|128", which gives FromArgb(0, 0,
            // 128). Any other number of parts is ignored. A non-numeric part throws
            // FormatException, and a value outside 0 to 255 throws ArgumentException from
            // FromArgb.
            if (Program._ArgApp.BGColor != "")
            {
                string[] Color = Program._ArgApp.BGColor.Split(new char[] { '|' });
                if(Color.Length == 3)
                {
                    this.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(Color[0]), Convert.ToInt32(Color[1]), Convert.ToInt32(Color[2]));
                }
            }
            // Same "R|G|B" format, applied to the main group box's background instead of the
            // form's.
            if (Program._ArgApp.BGColorGB != "")
            {
                string[] Color = Program._ArgApp.BGColorGB.Split(new char[] { '|' });
                if (Color.Length == 3)
                {
                    this.GB_Main.Appearance.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(Color[0]), Convert.ToInt32(Color[1]), Convert.ToInt32(Color[2]));
                }

            }

        }
        /// <summary>
        /// Creates a new Proxyobject
        /// </summary>
        private void CreateProxyObject()
        {
            try
            {
                // Copies the command-line proxy fields into a Proxy object and applies it to the
                // web service client. Any failure shows a box through HF, logs FalscherProxy and
                // rethrows.
                Program._ArgApp.Proxy = new MILATIA.Net.Proxy();
                Program._ArgApp.Proxy.ProxyAdress = Program._ArgApp.ProxyAdress;
                Program._ArgApp.Proxy.ProxyAuthMode = Program._ArgApp.ProxyAuthMode;
                Program._ArgApp.Proxy.ProxyDomain = Program._ArgApp.ProxyDomain;
                Program._ArgApp.Proxy.ProxyMode = Program._ArgApp.ProxyMode;
                Program._ArgApp.Proxy.ProxyUserName = Program._ArgApp.ProxyUserName;
                Program._ArgApp.Proxy.ProxyUserPassword = Program._ArgApp.ProxyUserPassword;
                Program._ArgApp.Proxy.UseProxy = Program._ArgApp.useproxy.Value;
                _VCService.Proxy = Program._ArgApp.Proxy.GetWebProxy(_VCService.Url);
            }
            catch (Exception ex)
            {
                if (Program._ArgApp.NoMessage == false)
                    HF.ShowMessageBox(51, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                      System.Windows.Forms.MessageBoxIcon.Error);
                _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.FalscherProxy);

                throw new ApplicationException(ex.Message, ex);
            }
        }


        /// <summary>
        /// This method delegates the task, depending on what update is needed (updater or client)
        /// </summary>
        [VersionControl("2006-03-29", EDeveloper.MelveTec, EChanges.AddedAndChanged,
                        "Added, ConfigLoad")]
        private void FormMain_Load(object sender, EventArgs e)
        {
            // The designer sets TopMost to true. It is turned off here so that later message boxes
            // and other windows can come to the front.
            this.TopMost = false;
            this.Focus();
            this.Visible = true;
            // If start-up already failed, the form closes at once and the update server is never
            // contacted.
            if (_UpdateError == false)
            {
                // Starts in the compact 674x398 layout with button image 1, the same state
                // BT_Erweitert_Click restores when collapsing.
                SetLanguage(Program._ArgApp.SprachID);
                ChangeFormSize(674, 398);
                ChangeButtonImageIndex(1);
                HF.Hide();

                // The manager and its event handlers are set up before any job exists, so
                // completion and errors of every later job reach _myEvents_JobTransferred and
                // _myEvents_JobError.
                _DITSManager = new DITSManager();
                _DITSManager.JobError += new NormTwoGenericsDelegate<DITSJob, Exception>(_myEvents_JobError);
                _DITSManager.JobCompleted += new NormGenericDelegate<DITSJob>(_myEvents_JobTransferred);

                Application.DoEvents();
                this.Focus ();
                this.Visible = true;
                this.Invalidate();
                // Starts the whole chain synchronously on the UI thread. Everything after the
                // download start then continues from DITS events and the polling threads.
                GetUpdaterUpdate();
            }
            else
            {
                CloseForm();
            }
        }

        /// <summary>
        /// This method sents a httprequest to versioncontrolUpdater to get the updater Update
        /// </summary>
        private void GetUpdaterUpdate()
        {
            try
            {
                
                // The updater is identified by its assembly GuidAttribute. If that attribute is
                // missing, indexing [0] throws, the catch below takes over, and the run falls back
                // to the client update.
                string sGUID = ((GuidAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(GuidAttribute), false)[0]).Value;
                // "T_" for the test environment
                if (Program._ArgApp.TestMode ==true)
                    sGUID = "T_" + sGUID;
                // The updater's own assembly version is what the server compares against.
                string sVersion = this.GetType().Assembly.GetName ().Version.ToString ();
                // Asks the server about the updater itself, through the proxy that the constructor
                // built.
                EUpdaterStatus iUpdateStatus = MILATIA.Windows.Updater.Updater.GetUpdateStatus(sGUID, sVersion, Program._ArgApp.Proxy);
                // If the updater has a newer build, it is downloaded into _UpdaterUpdatePath with
                // ShowMessage false and IsUpdaterUpd true. The client update starts later, from
                // _myEvents_JobTransferred, once this job has completed.
                if(iUpdateStatus == MILATIA.Windows.Updater.EUpdaterStatus.UpdateAvailable)
                {
                    UpdateTextForm(_languageManager.GetText(59));
                    _GetUpdaterUpdate = true;
                    UpdateApp(Application.StartupPath + @"\", "MILATIA.WinApp.Updater.exe", _UpdaterUpdatePath, sVersion, sGUID, false, true);
                }
                else
                {
                    // With no updater update, or on any failure in the check, the run goes
                    // straight to the client application after clearing the grid, the job and the
                    // flags.
                    _GetUpdaterUpdate = false;
                    ReturnStatusSettings();
                    UpdateTextForm("Update - " + Program._ArgApp.Name);
                    UpdateApp(Program._ArgApp.Path, Program._ArgApp.Name, Program._ArgApp.UpdatePath,
                              Program._ArgApp.Version, Program._ArgApp.GUID, true, false);
                }
            }

            catch (Exception)
            {
                _GetUpdaterUpdate = false;
                ReturnStatusSettings();
                UpdateTextForm("Update - " + Program._ArgApp.Name);
                UpdateApp(Program._ArgApp.Path, Program._ArgApp.Name, Program._ArgApp.UpdatePath,
                          Program._ArgApp.Version, Program._ArgApp.GUID, true, false);
            }
        }
        /// <summary>
        /// This method shows a messagebox of the error which comes from DITSManager.JobError event
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void _myEvents_JobError(DITSJob firstValue, Exception secondValue)
        {

            if (Program._ArgApp.NoMessage == false)
                MessageBox.Show(_languageManager.GetText(39) + " " + secondValue.InnerException.Message +
                                secondValue.InnerException.InnerException.Message, secondValue.Message,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The job name tells the updater's own job apart from the client job, and the log
            // entry goes to the matching folder. Setting _UpdateError ends the polling loop and
            // makes FormClosing skip its question and the restart.
            if (firstValue.JobName.ToUpper() == @"MILATIA.WINAPP.UPDATER.EXE")
            {
                _UpdateTxt.WriteEntryToLogFile(Application.StartupPath, (int)EUpdaterStatus.ErrorDownloadingFiles);
            }else
            {
                _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.ErrorDownloadingFiles);
            }
            _UpdateError = true;
        }
        /// <summary>
        /// This event starts the jobcomplete method.
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void _myEvents_JobTransferred(DITSJob value)
        {

            // CreateJob names each job after the AppName it was given, so only the updater's own
            // job carries this name. The comparison is done in upper case.
            if (value.JobName.ToUpper() == @"MILATIA.WINAPP.UPDATER.EXE")
            {
                // Hashes the updater downloads. If anything mismatched, CheckMD5Sum has already
                // queued a retry or given up, and this handler does nothing more. The next
                // completion event comes back here.
                CheckMD5Sum(Application.StartupPath, _UpdaterUpdatePath);

                if (_ErrorUpdateFiles.Count == 0)
                {
                    UpdateStatus(43);
                    // Backs up the startup folder into its _Backup subfolder and then unzips
                    // archives inside _UpdaterUpdatePath. A failure while unzipping is rethrown
                    // wrapped.
                    _BU.SaveBackup(Application.StartupPath + @"\_Backup\", Application.StartupPath, _UpdaterUpdatePath);
                    try
                    {
                        UnzipFiles(Application.StartupPath, _UpdaterUpdatePath);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException(ex.Message, ex);
                    }
                    Application.DoEvents();
                    // Clears the self-update flag and resets the grid, the job and the flags. The
                    // client update then starts for Program._ArgApp with the normal question and
                    // messages.
                    _GetUpdaterUpdate = false;
                    _UpdateFinished = true;
                    UpdateStatus(58);
                    ReturnStatusSettings();
                    UpdateTextForm("Update - " + Program._ArgApp.Name);
                    UpdateApp(Program._ArgApp.Path, Program._ArgApp.Name, Program._ArgApp.UpdatePath,
                              Program._ArgApp.Version, Program._ArgApp.GUID, true, false);
                }
            }
            else JobComplete(value);
        }

        /// <summary>
        /// This method updates the file's downloading informations
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void FormMain_FileProgressChanged(object o, FileProgressEventArgs e)
        {
            // The row is found by the file's relative name, the key UpdateApp used in _DicFileRow.
            // An unknown name throws KeyNotFoundException before the try. Sizes are divided by
            // 1024 in decimal and rounded to even, so 2,560 bytes gives 2.5 and shows as 2, while
            // 3,584 bytes gives 3.5 and shows as 4.
            int _InKB = 1024;
            int idx = _DicFileRow[e.Name];
            try
            {
                UpdateCellValueOfRow(idx, "Volume", Convert.ToString(Decimal.Round(e.TransferdVolume / _InKB)) + " / " +
                                                    Convert.ToString(Decimal.Round(e.TotalVolume / _InKB)));
                // The Percent column uses the hidden PGB_Percent progress bar as its editor, so
                // this text value is what fills the bar in the row.
                UpdateCellValueOfRow(idx, "Percent", String.Format("{0}", e.Percent));
                UpdateForm();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Helper method for updating of the files.
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added, 
            "Added")]
        private void UpdateApp(string AppPath, string AppName, string UpdatePath, string AppVersion,
                               string GUID, bool ShowMessage, bool IsUpdaterUpd)
        {
            
            // Empties the update folder, asks the service for a newer version, then sends the
            // local file list with hashes and receives the files to fetch. It then checks disk
            // space, fills the grid and starts the DITS job. The method returns while the download
            // is still running, and the rest happens in event handlers.
            ManagedUpdateRequest DAppRequest = new ManagedUpdateRequest();
            ManagedUpdateResponse DAppInfo;
            string sNeueVersion;
            Guid _dJobId = Guid.Empty;
            UltraDataRow dr;
            Exception ex;
            
            try
            {
                // Clears the new-version label and deletes the update folder left by an earlier
                // run, so old downloads are not checked or copied again.
                UpdateNeueVers("");
                UpdateVerzeichnisleeren(AppPath, UpdatePath);
                Cursor.Current = Cursors.WaitCursor;
                // The executable must exist at AppPath + AppName. If it does not, the else branch
                // only logs and shows a box; no flag is set.
                if (new FileInfo(AppPath + AppName).Exists)
                {
                    DAppRequest.Version = AppVersion;
                    UpdateAlteVers(DAppRequest.Version);
                    DAppRequest.Guid = GUID;
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.VersionCheck);

                    // If the service cannot be reached, the run shows a box, logs, sets
                    // _UpdateError, closes the form and returns.
                    try
                    {
                        UpdateStatus(14);
                        sNeueVersion = _VCService.CheckForUpdate(DAppRequest);
                    }
                    catch (Exception exp_Version)
                    {
                        ex = exp_Version;
                        if (Program._ArgApp.NoMessage == false)
                            ShowMessageBox(37, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                           System.Windows.Forms.MessageBoxIcon.Error);
                        _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorNoServiceOnUpdateServer);
                        _UpdateError = true;
                        CloseForm();
                        return;
                    }

                    // An empty string from CheckForUpdate means no newer version. Anything else is
                    // shown as the new version and sets the return code to 1.
                    if (sNeueVersion != "")
                    {
                        UpdateNeueVers(sNeueVersion);
                        UpdateStatus(17);
                        _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.NecessitiesUpdate);
                        _ReturnCode = 1;
                        // The question is asked only when messages and questions are both allowed,
                        // and not for a silent updater self-update. The update is skipped only
                        // when the user answers No to the first box and then Yes to the
                        // confirmation. Any other combination of answers continues.
                        if (Program._ArgApp.NoMessage == false && Program._ArgApp.NoQuestion == false)
                            if (ShowMessage == true || IsUpdaterUpd == false)
                                if (
                                    ShowMessageBox(29, 33, MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Information) == DialogResult.No)
                                    if (
                                        ShowMessageBox(30, 20, MessageBoxButtons.YesNo,
                                                       MessageBoxIcon.Warning) ==
                                        DialogResult.Yes)
                                    {
                                        _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.NecessitiesUpdateNotPerformed);
                                        _UpdateError = true;
                                        CloseForm();
                                        return;
                                    }
                        // The file list is built only if AppPath exists as a folder.
                        _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.CreateFileList);

                        try
                        {
                            if (Directory.Exists(AppPath))
                            {
                                DirectoryInfo DAppDirInfo = new DirectoryInfo(AppPath);
                                // The request carries every local file with its MD5, and
                                // GetFilesForUpdate answers with the files to download. The
                                // response's Version replaces the new-version label.
                                ManagedFile[] _Files = GetUpdateFileInfoList(AppPath, DAppDirInfo);
                                DAppRequest.Files = _Files;
                                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.GettingDownload);

                                DAppInfo = _VCService.GetFilesForUpdate(DAppRequest);
                                UpdateNeueVers(DAppInfo.Version);
                                // Compares the drive's free space with the sum of the returned
                                // file sizes. When space is short, it closes the form and sets
                                // _UpdateError.
                                CheckFreeMemoryForUpdate(AppPath, DAppInfo);
                                if (DAppInfo.Files != null)
                                {
                                    _UpdateFiles = DAppInfo.Files;

                                    // Maps each server FullName to its grid row index. A FullName
                                    // that appears twice in the response makes Add throw
                                    // ArgumentException, which the outer catch logs as
                                    // ErrorCreateFileList.
                                    _DicFileRow = new Dictionary<string, int>(DAppInfo.Files.Length);

                                    foreach (ManagedFile a in DAppInfo.Files)
                                    {
                                        // Rows are appended one at a time, so each new row's index
                                        // is Count - 1. For example, the third file lands in row
                                        // 2. That index is what _DicFileRow stores for the
                                        // progress and hash updates.
                                        DS_Files.Rows.SetCount(DS_Files.Rows.Count + 1);
                                        dr = DS_Files.Rows[DS_Files.Rows.Count - 1];
                                        dr["FullName"] = a.FullName;
                                        dr["URL"] = a.Url;
                                        dr["MD5Soll"] = a.MD5;
                                        dr["TotalVolume"] = "0/" + a.Size;
                                        _DicFileRow.Add(a.FullName, DS_Files.Rows.Count - 1);
                                    }

                                    try
                                    {
                                        // Binds the filled data source to the grid. A failure logs
                                        // ErrorFillGrid, shows a box and rethrows.
                                        SetDataSetGrid(AppPath, DS_Files);
                                    }
                                    catch (Exception exp_Drid)
                                    {
                                        ex = exp_Drid;
                                        _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorFillGrid);
                                        if (Program._ArgApp.NoMessage == false)
                                            MessageBox.Show(this,
                                                            string.Format(_languageManager.GetText(34),
                                                                          (int)EUpdaterStatus.ErrorFillGrid),
                                                            _languageManager.GetText(35), MessageBoxButtons.OK,
                                                            MessageBoxIcon.Error);
                                        throw new ApplicationException(ex.Message, ex);
                                    }


                                    // Starts the download and the two polling threads, then
                                    // returns.
                                    CreateJob(AppPath, UpdatePath, AppName, DAppInfo.Files);
                                }
                                else
                                {
                                    // A response without files is treated as "no update" for the
                                    // client application. The return code becomes 0, NoUpdate is
                                    // set and the form closes as finished.
                                    if (IsUpdaterUpd == false)
                                    {
                                        _ReturnCode = 0;
                                        NoUpdate = true;
                                        _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.NoUpdate);
                                        _UpdateFinished = true;
                                        CloseForm();
                                        return;
                                    }
                                }
                            }
                        }
                        catch (Exception exp_CJob)
                        {
                            ex = exp_CJob;
                            _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorCreateFileList);
                            if (Program._ArgApp.NoMessage == false)
                                MessageBox.Show(this,
                                                string.Format(_languageManager.GetText(34),
                                                              (int)EUpdaterStatus.ErrorCreateFileList),
                                                _languageManager.GetText(35), MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                            throw new ApplicationException(ex.Message, ex);
                        }
                    }
                    else
                    {
                        // Same "no update" path when CheckForUpdate returned an empty version,
                        // unless this is the updater's own run.
                        if (IsUpdaterUpd == false)
                        {
                            _ReturnCode = 0;
                            NoUpdate = true;
                            _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.NoUpdate);
                            _UpdateFinished = true;
                            CloseForm();
                            return;
                        }
                    }
                }
                else
                {
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorWrongAppPathInConfig);
                    if (Program._ArgApp.NoMessage == false)
                        ShowMessageBox(36, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                       System.Windows.Forms.MessageBoxIcon.Error);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exp_Main)

            {
                // Any other failure is logged as AllgemeinerFehler and rethrown wrapped.
                ex = exp_Main;
                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.AllgemeinerFehler);
                throw new ApplicationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This method checks the free memory on the destinodynpath and compares it to the memorysize of the new version
        /// </summary>
        [VersionControl("2006-03-29", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void CheckFreeMemoryForUpdate(string AppPath, ManagedUpdateResponse DAppInfo)
        {
            
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.CheckingDiskSpace);
                // The drive root, such as "C:\", has its backslash removed to give "C:" for
                // DriveInfo. Only the sizes reported for the downloads are added up. For example,
                // three files of 1,000,000 bytes need 3,000,000 bytes, and the check fails if less
                // space is available.
                decimal FreieSpeicher, BenötigteSpeicher = 0;
                DirectoryInfo dir = new DirectoryInfo(AppPath);
                FreieSpeicher = GetFreeDiskSpace(AppPath, dir.Root.Name.Replace(@"\", ""));
                foreach (ManagedFile fi in DAppInfo.Files)
                {
                    BenötigteSpeicher += Convert.ToDecimal(fi.Size);
                }

                // When space is short, the method shows a box, closes the form and sets
                // _UpdateError, but returns normally to UpdateApp.
                if (FreieSpeicher < BenötigteSpeicher)
                {
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorNotEnoughDiscSpace);
                    if (Program._ArgApp.NoMessage == false)
                        ShowMessageBox(42, 35, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseForm();
                    _UpdateError = true;
                }
            }
            
            catch (Exception ex)
            {
                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorCheckingDiskSpace);
                throw new ApplicationException(ex.Message, ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// This method returns the amount of free space
        /// </summary>
        [VersionControl("2006-03-29", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private decimal GetFreeDiskSpace(string AppPath, string Root)
        {

            try
            {
                // DriveInfo takes a drive name such as "C:". AvailableFreeSpace is the space open
                // to the current user, which takes disk quotas into account.
                DriveInfo R = new DriveInfo(Root);
                return new decimal(R.AvailableFreeSpace);
            }
            catch (Exception ex)
            {
                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorCheckingDiskSpace);
                throw new ApplicationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This method makes a DITS job to download the new files.
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void CreateJob(string AppPath, string UpdatePath, string AppName, ManagedFile[] updateFile)
        {
            
            Exception ex;

            try
            {
                // The download folder is created on demand. A SecurityException shows a box, logs
                // ErrorDiskAccessDenied, sets _UpdateError and closes the form. Other failures are
                // logged as ErrorBackBackupFiles and rethrown.
                if (!Directory.Exists(UpdatePath))
                {
                    try
                    {
                        Directory.CreateDirectory(UpdatePath);
                    }
                    catch (System.Security.SecurityException)
                    {
                        if (Program._ArgApp.NoMessage == false)
                            ShowMessageBox(40, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                           System.Windows.Forms.MessageBoxIcon.Error);
                        _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorDiskAccessDenied);
                        _UpdateError = true;
                        CloseForm();
                    }
                    catch (Exception exp_UpD)
                    {
                        ex = exp_UpD;
                        _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorBackBackupFiles);
                        throw new ApplicationException(ex.Message, ex);
                    }
                }
                try
                {
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.CreateJob);
                    // The job is named after AppName and uses the web service's proxy.
                    // _myEvents_JobTransferred relies on this name to tell the updater's own job
                    // from the client job.
                    _DITSJob = _DITSManager.CreateJob(AppName, true, _VCService.Proxy);
                }
                catch (Exception exp_UpD)
                {
                    ex = exp_UpD;
                    _DITSJob = null;
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorCreateJob);
                    _UpdateError = true;
                    CloseForm();
                    throw new ApplicationException(ex.Message, ex);
                }

                foreach (ManagedFile a in updateFile)
                {
                    // Files in subfolders need their folder to exist first. For FullName
                    // "bin\x.dll" and Name "x.dll", removing "\x.dll" leaves "bin", and UpdatePath
                    // + "bin" is created.
                    if (a.FullName.ToUpper() != a.Name.ToUpper())
                    {
                        #region Verzeichnisverweis
                        if (!Directory.Exists(UpdatePath + a.FullName.Replace(@"\" + a.Name, "")))
                            Directory.CreateDirectory(UpdatePath + a.FullName.Replace(@"\" + a.Name, ""));
                        #endregion
                    }

                    // Each download goes to UpdatePath + FullName, which mirrors the file's place
                    // in the application folder.
                    _DITSJob.AddFile((UpdatePath + a.FullName), a.Url);
                }
                // A job without files is stopped and the form closes as finished, so FormClosing
                // starts the application again.
                if (_DITSJob.FilesTotal == 0)
                {
                    _DITSJob.Stop();
                    _UpdateFinished = true;
                    CloseForm();
                }
                else
                {
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.DownloadingFiles);
                    UpdateStatus(24);

                    // The job starts first and then the time thread, with _StartZeit taken just
                    // before. Both threads are background threads, so they do not keep the process
                    // alive once the form closes.
                    _DITSJob.Start();
                    _TTime = new Thread(new ThreadStart(RefreshTime));
                    _TTime.IsBackground = true;
                    _StartZeit = DateTime.Now.Ticks;
                    _TTime.Start();

                    _TActuliaze = new Thread(new ThreadStart(RefreshJobs));
                    _TActuliaze.IsBackground = true;
                    _TActuliaze.Start();
                }
            }
            catch (Exception exp_Main)
            {
                ex = exp_Main;
                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.AllgemeinerFehler);
                throw new ApplicationException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This method updates files in the config file
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void SaveValueInConfig(string key, string value)
        {
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(
                                                           ConfigurationUserLevel.None);
            AppSettingsSection appSettings = (AppSettingsSection) config.Sections["appSettings"];
            appSettings.Settings[key].Value = value;
            appSettings.SectionInformation.ForceSave = true;
            config.Save(ConfigurationSaveMode.Modified);
        }

 
        /// <summary>
        /// This method collects the files of the directory and its direct subdirectories (excl. _Update and _Backup) with their MD5SUM
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private ManagedFile[] GetUpdateFileInfoList(string AppPath, DirectoryInfo dir)
        {
            // The array is sized in advance by GetAnzahlDateien. Both methods must apply the same
            // folder filter, or the index below runs past the end or leaves null entries.
            int i = 0;
            ManagedFile[] files = new ManagedFile[GetAnzahlDateien(dir)];
            // Only the root and its direct subfolders are listed, and _Backup and _Update are left
            // out so that old downloads and backups are not reported. Deeper folders are not
            // included.
            foreach (DirectoryInfo dfi in dir.GetDirectories())
            {
                if (dfi.Name != "_Backup" && dfi.Name != "_Update")
                {
                    foreach (FileInfo fi in dfi.GetFiles())
                    {
                        files[i] = new ManagedFile();
                        files[i].Name = fi.Name;
                        // Subfolder files get a path relative to AppPath: with AppPath "C:\App\",
                        // the file "C:\App\bin\x.dll" becomes "bin\x.dll". This works only when
                        // AppPath ends in a backslash and matches the case of the real path.
                        files[i].FullName = fi.FullName.Replace(AppPath, "");
                        files[i].MD5 = ManagedFileInfo.GetMD5(fi.FullName);
                        i += 1;
                    }
                }
            }
            foreach (FileInfo fi in dir.GetFiles())
            {
                files[i] = new ManagedFile();
                files[i].Name = fi.Name;
                // Root files get just their file name, for example "app.exe", so that they match
                // the server's FullName for root entries.
                files[i].FullName = fi.FullName.Replace(fi.DirectoryName + @"\", "");
                files[i].MD5 = ManagedFileInfo.GetMD5(fi.FullName);
                i += 1;
            }
            return files;
        }

        /// <summary>
        /// This method counts the files in the directory and its direct subdirectories (excl. _Update and _Backup)
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private int GetAnzahlDateien(DirectoryInfo dir)
        {
            // Counts with the same filter as GetUpdateFileInfoList: files in the direct subfolders
            // other than _Backup and _Update, plus the root files.
            int a = 0;
            foreach (DirectoryInfo dfi in dir.GetDirectories())
            {
                if (dfi.Name != "_Backup" && dfi.Name != "_Update")
                    foreach (FileInfo fi in dfi.GetFiles())
                    {
                        a += 1;
                    }
            }
            a += dir.GetFiles().Length;
            return a;
        }

        /// <summary>
        /// This method sets the language.
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void SetLanguage(short SprachID)
        {
            
            // An unknown language number falls back to language number 4.
            if (_languageManager.GetLanguageBySprNr(SprachID) == null)
                _languageManager.Language = _languageManager.GetLanguageBySprNr(4);
            else
                _languageManager.Language = _languageManager.GetLanguageBySprNr(SprachID);
        }

        /// <summary>
        /// This Method expands or contracts the window
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void BT_Erweitert_Click(object sender, EventArgs e)
        {
            
            // The file grid's group box starts at y = 366, so the 580 layout shows the grid and
            // the 398 layout hides it. Image index 0 or 1 in imageList1 marks which state the
            // button is in.
            if (this.Height < 580)
            {
                this.ChangeFormSize(674, 580);
                ChangeButtonImageIndex(0);
            }
            else
            {
                this.ChangeFormSize(674, 398);
                ChangeButtonImageIndex(1);
            }
        }

        /// <summary>
        /// Method to style the datagrid
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void Grid_Files_InitializeLayout(object sender,
                                                 Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            
            // Sizes every column to fit all rows and keeps each cell on one line.
            e.Layout.Override.ColumnAutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
            e.Layout.Override.ColumnSizingArea = ColumnSizingArea.EntireColumn;
            e.Layout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Override.RowSizing = RowSizing.AutoFree;

            // The expected and actual hashes and the raw volume values stay hidden. The visible
            // Volume column shows "done / total" KB, and the Correct column shows the image set by
            // UpdateImageOfRow.
            e.Layout.Bands[0].Columns["MD5Soll"].Hidden = true;
            e.Layout.Bands[0].Columns["MD5Haben"].Hidden = true;
            e.Layout.Bands[0].Columns["TransferdVolume"].Hidden = true;
            e.Layout.Bands[0].Columns["TotalVolume"].Hidden = true;
            // Percent cells are drawn with the PGB_Percent progress bar, so the numeric text shows
            // as a filled bar.
            e.Layout.Bands[0].Columns["Percent"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            e.Layout.Bands[0].Columns["Percent"].EditorControl = PGB_Percent;
            

            e.Layout.Bands[0].Columns["Percent"].Header.VisiblePosition = 0;
            e.Layout.Bands[0].Columns["FullName"].Header.VisiblePosition = 1;
            e.Layout.Bands[0].Columns["Volume"].Header.VisiblePosition = 2;
            e.Layout.Bands[0].Columns["URL"].Header.VisiblePosition = 3;
            e.Layout.Bands[0].Columns["Volume"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            e.Layout.Bands[0].Columns["Correct"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            e.Layout.Bands[0].Columns["Correct"].Header.VisiblePosition = 0;
            e.Layout.Bands[0].Columns["Correct"].Width = 20;
            e.Layout.Bands[0].Columns["Correct"].CellAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            e.Layout.Bands[0].Columns["Correct"].AutoSizeMode = ColumnAutoSizeMode.None;
        }

        /// <summary>
        /// This method updates the timeinformation in the gui
        /// </summary>
        [VersionControl("2006-03-29", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void RefreshTime()
        {
            
            // Runs until _UpdateFinished is set, refreshing the label once a second.
            while (_UpdateFinished != true)
            {
                _VerstrZeit = DateTime.Now.Ticks - _StartZeit;
                // Elapsed ticks are turned into a DateTime and formatted as minutes and seconds,
                // so 95 seconds shows as "01:35". Hours are not shown: 3,725 seconds shows as
                // "02:05".
                UpdateVerstZeit(new DateTime(_VerstrZeit).ToString("mm:ss"));
                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// This method updates the downloading informations
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void RefreshJobs()
        {
            
            // Polls every 2 ms and updates the labels only while the job is transferring or
            // paused. The path chosen is the one stripped from local file names to get grid keys.
            do
            {
                Thread.Sleep(2);
                if (_DITSJob.Status == EDITSStatus.Transferring || _DITSJob.Status == EDITSStatus.Paused)
                {
                    if (_GetUpdaterUpdate == true) UpdateFileInfo(_UpdaterUpdatePath);
                    else UpdateFileInfo(Program._ArgApp.UpdatePath);
                }
            } while (_DITSJob.Status != EDITSStatus.Completed && !_UpdateCancel && !_UpdateError);
            // One final pass after the loop ends, so the labels show the final counts. The speed
            // is then reset to 0. JobComplete joins this thread before it hashes the files.
            if (_GetUpdaterUpdate == true) UpdateFileInfo(_UpdaterUpdatePath);
            else UpdateFileInfo(Program._ArgApp.UpdatePath);
            UpdateGeschw("0");
        }

        /// <summary>
        /// This method updates the informations of the downloading to gui
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void UpdateFileInfo(string UpdatePath)
        {
            #region Update
            // Byte counts become whole KB by integer division: 5,000,000 bytes gives 4,882 KB.
            int _InKB = 1024;
            _VerstrZeit = DateTime.Now.Ticks - _StartZeit;
            decimal _VerbZeit;
            long _Zeit;
            long uebertragen = _DITSJob.BytesTransferred / _InKB;
            long total = _DITSJob.BytesTotal / _InKB;
            // Remaining KB is the total minus what has been transferred.
            _VerbZeit = Decimal.Round(total - uebertragen);
                
            if (uebertragen > 0 && _VerbZeit < new Decimal(18014398509481723L))
            {
                // The ticks spent per KB so far are multiplied by the KB still to come. For
                // example, 20 s (200,000,000 ticks) for 4,000 KB gives 50,000 ticks per KB. With
                // 6,000 KB left that is 300,000,000 ticks, shown as "00:30".
                _Zeit = Convert.ToInt64(((decimal) (_VerstrZeit/uebertragen))*_VerbZeit);

                UpdateVerbZeit(new DateTime(_Zeit).ToString("mm:ss"));
            }
            // File counts and KB totals go to the labels through Invoke wrappers, because this
            // runs on a polling thread.
            UpdateAnzUebertragen(_DITSJob.FilesTransferred.ToString());
            UpdateAnzTotal(_DITSJob.FilesTotal.ToString());
            UpdateTotal(Decimal.Round(total).ToString());
            // Overall percent is 100 / total * transferred. A total of 10,000 KB with 2,500 KB
            // done gives 25.
            if (total > 0)
                SetStepPGBGesamt(Convert.ToInt32(Decimal.Round((new Decimal(100)/total)*uebertragen)));
            UpdateUebertragen(Decimal.Round(uebertragen).ToString());
            // The average rate is KB divided by elapsed seconds: 4,000 KB in 20 s gives 200. It is
            // cut to a whole number for display.
            if (_VerstrZeit > 0)
            _DurchschnittsGesch = (uebertragen/(new TimeSpan(_VerstrZeit)).TotalSeconds);
                
            UpdateGeschw(((long)_DurchschnittsGesch).ToString());
            // For each file, the name is made relative by removing UpdatePath, which gives the
            // FullName key in _DicFileRow. Its own percent is computed the same way as the overall
            // one, and FileProgressChanged is raised with a null sender.
            foreach (DITSFile file in _DITSJob.Files)
            {
                FileProgressEventArgs progress = new FileProgressEventArgs();
                progress.Name = file.LocalFileName.Replace(UpdatePath, "");
                if (file.BytesTotal > 0)
                    progress.Percent = Decimal.Round(100/(decimal) file.BytesTotal*file.BytesTransferred);
                progress.TotalVolume = (decimal) file.BytesTotal;
                progress.TransferdVolume = (decimal) file.BytesTransferred;
                if (FileProgressChanged != null)
                    FileProgressChanged(null, progress);
            }

            #endregion
        }

        /// <summary>
        /// This recursiv method unzips the files in all folders in _Update.
        /// </summary>
        [VersionControl("2006-03-30", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        public void UnzipFilesInFolders(string AppPath, DirectoryInfo[] dir)
        {
            // Walks every depth of subfolders. Each .zip is unpacked next to itself, then made
            // writable and deleted, so only the unpacked files remain. The extension test ignores
            // case.
            foreach (DirectoryInfo subdir in dir)
            {
                foreach (FileInfo p in subdir.GetFiles())
                {
                    try
                    {
                        // A failure on any archive logs ErrorUnzipFiles and rethrows wrapped.
                        if (p.Extension.ToLower() == ".zip")
                        {
                            DecompressFile(p);
                            Application.DoEvents();
                            p.IsReadOnly = false;
                            p.Delete();
                        }
                    }
                    catch (Exception ex)
                    {
                        _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorUnzipFiles);
                        throw new ApplicationException(ex.Message, ex);
                    }
                }
                // Recursion goes on until a folder has no subfolders.
                UnzipFilesInFolders(AppPath, subdir.GetDirectories());
            }
        }

        /// <summary>
        /// This method unzips all .zip files in the update folder and its subfolders and deletes the archives.
        /// </summary>
        private void UnzipFiles(string AppPath, string UpdatePath)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                try
                {
                    UpdateStatus(52);
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.UnzipFiles);
                    // Subfolders are handled first and the update root's own archives afterwards.
                    // A missing update folder is skipped without error.
                    if (Directory.Exists(UpdatePath))
                    {
                        DirectoryInfo Update = new DirectoryInfo(UpdatePath);
                        UnzipFilesInFolders(AppPath, Update.GetDirectories());
                        // Root archives are handled the same way: unpacked in place, made writable
                        // and deleted.
                        foreach (FileInfo p in Update.GetFiles())
                        {
                            try
                            {
                                if (p.Extension.ToLower() == ".zip")
                                {
                                    DecompressFile(p);
                                    Application.DoEvents();
                                    p.IsReadOnly = false;
                                    p.Delete();
                                }
                            }
                            catch (Exception ex)
                            {
                                if (Program._ArgApp.NoMessage == false)
                                    ShowMessageBox(53, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                                   System.Windows.Forms.MessageBoxIcon.Error);
                                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorUnzipFiles);
                                throw new ApplicationException(ex.Message, ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (Program._ArgApp.NoMessage == false)
                        ShowMessageBox(53, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                       System.Windows.Forms.MessageBoxIcon.Error);
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorUnzipFiles);
                    throw new ApplicationException(ex.Message, ex);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// This method unzips the memberfiles of one zip file
        /// </summary>
        private void DecompressFile(FileInfo zipFile)
        {
            // Reads the archive entry by entry, copying through a 4 KB buffer. Directory entries
            // create their folder, and file entries overwrite any existing file through
            // FileMode.Create.
            try
            {
                ICSharpCode.SharpZipLib.Zip.ZipInputStream s =
                    new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFile.FullName));

                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                byte[] data = new byte[4096];

                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string entryPath = GetEntryPath(zipFile.DirectoryName, theEntry.Name);
                    // A null path means the entry would land outside the archive's folder, so the
                    // entry is skipped.
                    if (entryPath == null)
                        continue;
                    if (theEntry.IsDirectory)
                    {
                        if (!System.IO.Directory.Exists(entryPath))
                            System.IO.Directory.CreateDirectory(entryPath);
                    }
                    else
                    {
                        // Files are written to the path that GetEntryPath resolved inside the
                        // archive's own folder.
                        FileStream streamWriter =
                            File.Open(entryPath, FileMode.Create);
                        int size;
                        while ((size = s.Read(data, 0, data.Length)) > 0)
                        {
                            streamWriter.Write(data, 0, size);
                        }
                        streamWriter.Close();

                        // The timestamp is set after the stream is closed, so the write itself
                        // does not overwrite it. The file keeps the entry's date.
                        FileInfo fileToChange = new FileInfo(entryPath);
                        fileToChange.LastWriteTime = theEntry.DateTime;
                    }
                }

                s.Close();
            }
            catch (Exception ex)
            {
                // Errors are shown in a box and not rethrown, so the caller carries on and deletes
                // the archive.
                MessageBox.Show(ex.Message + "\n\r" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the full path of a zip entry below the given folder, or null if it would lie outside of it
        /// </summary>
        private static string GetEntryPath(string baseDir, string entryName)
        {
            // The base folder is made absolute and ends in exactly one separator. Otherwise
            // "C:\App\_Update2\x" would pass a prefix test for "C:\App\_Update".
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                              + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments. For example, base "C:\App\_Update\" with entry
            // "..\x.dll" gives "C:\App\x.dll". An absolute entry name replaces the base entirely
            // in Path.Combine.
            string fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            // Both of those cases fail the prefix test and return null. The comparison ignores
            // case, as Windows paths do.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                return null;
            return fullPath;
        }

        /// <summary>
        /// This method calls Backup.BackBackup with the update, application and backup paths
        /// </summary>
        [VersionControl("2006-03-30", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void BackBackup(string UpdatePath, string AppPath, string BackupPath)
        {
            // Called by JobComplete after a failed copy. It restores from the backup that
            // SaveBackup wrote before unzipping.
            _BU.BackBackup(UpdatePath, AppPath, BackupPath);
        }

        /// <summary>
        /// Runs convert.exe from the update folder in a separate application domain
        /// </summary>
        [VersionControl("2006-03-29", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void RunConvertExe(string AppPath, string UpdatePath)
        {
            
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.LookForConvertExe);
                if (File.Exists(UpdatePath + @"convert.exe") == true)
                {
                    CorrectCon = 1;
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.RunConvertExe);

                    _AppDom = AppDomain.CreateDomain(Program._ArgApp.Name + " Convert.exe");
                    _AppDom.ProcessExit += new EventHandler(_AppDom_ProcessExit);
                    _AppDom.UnhandledException += new UnhandledExceptionEventHandler(_AppDom_UnhandledException);
                    try
                    {
                        _AppDom.ExecuteAssembly(UpdatePath + @"Convert.exe");
                        CorrectCon = 2;
                    }
                    catch (Exception ex)
                    {

                        _UpdateTxt.WriteEntryToLogFile(AppPath,
                                                       (int)EUpdaterStatus.ErrorRunConvertExe);
                        CorrectCon = 3;
                        throw new ApplicationException(ex.Message, ex);

                    }
                }
                else CorrectCon = 0;
            }
            finally
            {
                if(_AppDom != null)
                {
                    AppDomain.Unload(_AppDom);
                    _AppDom = null;
                }
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// This event handles exceptions that comes from RunConvertExe method
        /// </summary>
        private void _AppDom_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            CorrectCon = 3;
            AppDomain.Unload(_AppDom);
            _AppDom = null;
        }

        /// <summary>
        /// This event handles the complete of convert jobs 
        /// </summary>
        private void _AppDom_ProcessExit(object sender, EventArgs e)
        {
            CorrectCon = 2;
            AppDomain.Unload(_AppDom);
            _AppDom = null;
        }

        /// <summary>
        /// This method copies the downloaded files into the application folder
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private bool CopyUpdates()
        {
            Cursor.Current = Cursors.WaitCursor;
            DirectoryInfo dir, appDir;
            bool Erg = false;
            try
            {
                // Waits until no process named after the application, without its extension, is
                // running. With messages on, Retry checks again and Cancel sets _UpdateError,
                // closes the form and returns false. With messages off, it keeps checking until
                // the process exits.
                UpdateStatus(44);
                _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.UpdateFiles);
                bool First = true;
                Process[] PL;
                do
                {
                    PL = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Program._ArgApp.Name));
                    if (PL.Length > 0)
                    {
                        if (Program._ArgApp.NoMessage == false)
                        {
                            if (ShowMessageBox(56, 20, System.Windows.Forms.MessageBoxButtons.RetryCancel,
                                               System.Windows.Forms.MessageBoxIcon.Error) == DialogResult.Cancel)
                            {
                                _UpdateError = true;
                                CloseForm();
                                return false;
                            }
                        }
                    }
                    else First = false;
                } while (First);
                // Root files are copied first and then each top-level subfolder through
                // TraverseFolderToCopyFiles. Any exception is logged as ErrorUpdatingFiles and
                // rethrown, so false is returned only after the user cancels.
                dir = new DirectoryInfo(Program._ArgApp.UpdatePath);
                appDir = new DirectoryInfo(Program._ArgApp.Path);
                _BU.CopyFileToDirectoy(Program._ArgApp.Path, dir.GetFiles(), appDir, false);
                foreach (DirectoryInfo d in dir.GetDirectories())
                {
                    _BU.TraverseFolderToCopyFiles(Program._ArgApp.Path, Program._ArgApp.Path, Program._ArgApp.UpdatePath, d,
                                                  Program._ArgApp.UpdatePath, false);
                }

                Erg = true;
            }
            catch (Exception ex)
            {
                _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.ErrorUpdatingFiles);
                Erg = false;
                throw new ApplicationException(ex.Message, ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return Erg;
        }
        /// <summary>
        /// This method compares the MD5SUM of a downloaded file with the expected one and marks the file's row in the grid
        /// </summary>
        [VersionControl("2006-03-29", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void CompareMD5OfTwoFiles(string AppPath, ManagedFile UFile, FileInfo file)
        {
            
            Cursor.Current = Cursors.WaitCursor;
            // Makes the file's path relative to the active update folder.
            // "C:\App\_Update\bin\x.dll" becomes "bin\x.dll", because the folder's FullName keeps
            // its trailing backslash. The folder depends on whether the updater's own update is
            // running.
            string relName = file.FullName.Replace(new DirectoryInfo(_GetUpdaterUpdate ? _UpdaterUpdatePath : Program._ArgApp.UpdatePath).FullName, "").Replace(Path.DirectorySeparatorChar, '\\');
            // CheckMD5Sum pairs each file with every entry. Only the entry whose FullName matches
            // this file is hashed and marked.
            if (UFile.FullName == relName)
            {
                // Only the file that belongs to this entry is hashed.
                string MD5 = ManagedFileInfo.GetMD5(file.FullName);
                // The actual hash is written into the row's hidden MD5Haben cell. The expected
                // hash is trimmed and upper-cased before the comparison, so case and stray spaces
                // from the server do not count.
                int idx = _DicFileRow[UFile.FullName];
                UpdateCellValueOfRow(idx, "MD5Haben", MD5);
                string MD5Soll = UFile.MD5.Trim().ToUpper();
                // A match shows image 0 of imageList2. A mismatch adds the entry to
                // _ErrorUpdateFiles and shows image 1.
                if (MD5Soll == MD5.ToUpper())
                {
                    UpdateImageOfRow(AppPath, idx, 0);
                }
                else
                {
                    _ErrorUpdateFiles.Add(UFile);
                    UpdateImageOfRow(AppPath, idx, 1);
                }
            }
            Cursor.Current = Cursors.Default;

        }
        /// <summary>
        /// This method checks the MD5SUM of all downloaded files and downloads the faulty files again
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void CheckMD5Sum(string AppPath, string UpdatePath)
        {
            try
            {
                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.CheckingMD5);
                // The mismatch list is new for every check. Callers test its Count afterwards to
                // see whether anything failed.
                _ErrorUpdateFiles = new List<ManagedFile>();
                if (Directory.Exists(UpdatePath))
                {
                    DirectoryInfo dir = new DirectoryInfo(UpdatePath);
                    UpdateStatus(28);
                    #region Unterverzeichnisse
                    // Only the update root and its direct subfolders are scanned. Each file is
                    // compared with every entry, so the work grows as files times entries.
                    foreach (DirectoryInfo di in dir.GetDirectories())
                    {
                        foreach (FileInfo file in di.GetFiles())
                        {
                            foreach (ManagedFile UFile in _UpdateFiles)
                            {
                                CompareMD5OfTwoFiles(AppPath, UFile, file);
                            }
                        }
                    }
                    #endregion

                    #region Stammverzeichnis
                    foreach (FileInfo file in dir.GetFiles())
                    {
                        foreach (ManagedFile UFile in _UpdateFiles)
                        {
                            CompareMD5OfTwoFiles(AppPath, UFile, file);
                        }
                    }
                    #endregion

                }
                // CountTrying starts at 1. The first failing check raises it to 2 and queues a
                // retry, and the second raises it to 3 and queues another. The third failing check
                // hits 3 and gives up with a box, _UpdateError and closing. That allows at most
                // two re-downloads.
                if (_ErrorUpdateFiles.Count > 0 && CountTrying == 3)
                {
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorCheckMD5Sum);
                    if (Program._ArgApp.NoMessage == false)
                        ShowMessageBox(26, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                       System.Windows.Forms.MessageBoxIcon.Error);
                    _UpdateError = true;
                    CloseForm();
                    return;
                }
                if (_ErrorUpdateFiles.Count > 0 && CountTrying < 4)
                {
                    CountTrying++;
                    _UpdateTxt.WriteEntryToLogFile(AppPath,
                                                   (int)EUpdaterStatus.ErrorCheckMD5Sum);
                    // Queues only the failed files in the same job and starts it again. The job's
                    // next completion runs this check once more.
                    CreateJobWithErrorFiles(AppPath, UpdatePath, _ErrorUpdateFiles);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message, ex);
            }

        }
        

        /// <summary>
        /// This method creates a new DITS job if the jobs are loading are not in order with the MD5SUM
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void CreateJobWithErrorFiles(string AppPath, string UpdatePath,
                                             List<ManagedFile> _ErrorUpdateFiles)
        {
            UltraDataRow dr;
            Exception ex;

            try
            {
                try
                {
                    // Clears the job, the dictionary, the grid rows, the labels and the flags
                    // before rebuilding. _UpdateFiles is replaced by the failed entries only, so
                    // the next check compares just those. The parameter hides the field of the
                    // same name.
                    ReturnStatusSettings();
                    Application.DoEvents();
                    // The copy is made before ReturnStatusSettings clears anything that the next
                    // check needs.
                    _UpdateFiles = new ManagedFile[_ErrorUpdateFiles.Count];
                    for (int i = 0; i < _ErrorUpdateFiles.Count; i++)
                    {
                        _UpdateFiles[i] = _ErrorUpdateFiles[i];
                    }

                    // Each failed file is queued to its old target path and gets a new grid row.
                    // Rows are appended in order, so the dictionary index again equals the row
                    // position.
                    foreach (ManagedFile a in _ErrorUpdateFiles)
                    {
                        _DITSJob.AddFile((UpdatePath + a.FullName), a.Url);
                        DS_Files.Rows.SetCount(DS_Files.Rows.Count + 1);
                        dr = DS_Files.Rows[DS_Files.Rows.Count - 1];
                        dr["FullName"] = a.FullName;
                        dr["URL"] = a.Url;
                        dr["MD5Soll"] = a.MD5;
                        _DicFileRow.Add(a.FullName, DS_Files.Rows.Count - 1);
                    }
                    SetDataSetGrid(AppPath, DS_Files);
                    // Fits the columns to the new rows.
                    foreach (UltraGridColumn column in Grid_Files.DisplayLayout.Bands[0].Columns)
                    {
                        column.PerformAutoResize();
                    }
                    UpdateStatus(27);
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.CreateBadFileList);
                }
                catch (Exception exp_Grid)
                {
                    ex = exp_Grid;
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorCreateBadFileList);
                    if (Program._ArgApp.NoMessage == false)
                        MessageBox.Show(string.Format(_languageManager.GetText(34), (int)EUpdaterStatus.ErrorCreateBadFileList),
                                        _languageManager.GetText(35), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    throw new ApplicationException(ex.Message, ex);
                }

                // Starts the same job again with a new progress thread. The time thread and
                // _StartZeit carry on from the first download.
                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.DownloadingFiles);
                UpdateStatus(24);
                _DITSJob.Start();
                _TActuliaze = new Thread(new ThreadStart(RefreshJobs));
                _TActuliaze.IsBackground = true;
                _TActuliaze.Start();
            }
            catch (Exception exp_Main)
            {
                ex = exp_Main;
                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.AllgemeinerFehler);
                throw new ApplicationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This method resets the values in gui, dataset and datagrid
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void ReturnStatusSettings()
        {
            
            // Called before each client update and before each retry. It leaves the form as it was
            // at start-up, with an empty grid, zeroed labels and all three flags cleared.
            try
            {
                if (_DITSJob != null) _DITSJob.Reset();
                _UpdateFiles = null;
                if (_DicFileRow != null) _DicFileRow.Clear();
                UpdateAnzTotal("0");
                UpdateAnzUebertragen("0");
                UpdateGeschw("0");
                UpdateVerbZeit("00:00");
                UpdateVerstZeit("00:00");
                if (DS_Files.Rows != null) DS_Files.Rows.Clear();
                SetDataSetGrid(Program._ArgApp.Path, DS_Files);
                UpdateTotal("0");
                UpdateUebertragen("0");
                SetStepPGBGesamt(0);
                _DurchschnittsGesch = 0;
                _UpdateError = false;
                _UpdateCancel = false;
                _UpdateFinished = false;
            }
            catch (Exception ex)
            {
                _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.AllgemeinerFehler);
                throw new ApplicationException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Called when all downloads is complete
        /// </summary>
        [VersionControl("2006-03-31", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void JobComplete(DITSJob value)
        {
            
            bool cp;
            int copyAttempts, updateAttempts;
            Exception ex;
            
            try
            {
                // Runs from the JobCompleted event for client jobs. It waits for the progress
                // thread to end first, so the last label update finishes before hashing starts.
                cp = true;
                copyAttempts = 0;
                updateAttempts = 0;
                UpdateStatus(23);
                if (_TActuliaze != null)
                    _TActuliaze.Join();
                // If any file mismatched, a retry is running or the run has given up, and this
                // method ends without copying.
                CheckMD5Sum(Program._ArgApp.Path, Program._ArgApp.UpdatePath);
                if (_ErrorUpdateFiles.Count == 0)
                {
                    UpdateStatus(43);
                    // The backup is taken before unzipping and copying, so BackBackup has
                    // something to restore if a copy fails.
                    _BU.SaveBackup(Program._ArgApp.BackupPath, Program._ArgApp.Path, Program._ArgApp.UpdatePath);
                    try
                    {
                        UnzipFiles(Program._ArgApp.Path, Program._ArgApp.UpdatePath);
                    }
                    catch (Exception exp_CJ)
                    {
                        ex = exp_CJ;
                        throw new ApplicationException(ex.Message, ex);
                    }
                    Application.DoEvents();
                    #region Convert.exe and Update
                    do
                    {
                        updateAttempts += 1;
                        do
                        {
                            copyAttempts += 1;
                            cp = CopyUpdates();
                            // CopyUpdates returns false only after the user cancels at the
                            // running-process prompt, which also sets _UpdateError, so that case
                            // returns at once. Other copy failures arrive as exceptions and end in
                            // the outer catch.
                            if (cp == false && _UpdateError) return;
                            if (cp == false)
                                BackBackup(Program._ArgApp.UpdatePath, Program._ArgApp.Path, Program._ArgApp.BackupPath);
                        } while (cp == false || copyAttempts == 3);

                        if (cp == false && copyAttempts == 3)
                        {
                            if (Program._ArgApp.NoMessage == false)
                                ShowMessageBox(55, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                               System.Windows.Forms.MessageBoxIcon.Error);
                            _UpdateError = true;
                            if(_AppDom!=null)
                            {
                                AppDomain.Unload(_AppDom);
                                _AppDom = null;
                            }
                            
                            CloseForm();
                        }
                        CorrectCon = 2;
                        if (CorrectCon == 0 || CorrectCon == 2)
                        {
                            break;
                        }
                    } while (updateAttempts < 4);
                    if (CorrectCon ==3 || updateAttempts == 4)
                    {
                        if (Program._ArgApp.NoMessage == false)
                            ShowMessageBox(54, 35, System.Windows.Forms.MessageBoxButtons.OK,
                                           System.Windows.Forms.MessageBoxIcon.Error);
                        _UpdateError = true;
                        if(_AppDom !=null)
                        {
                            AppDomain.Unload(_AppDom);
                            _AppDom = null;
                        }
                        CloseForm();
                    }
                    // On success the status is updated and the form closes as finished, which
                    // makes FormClosing start the updated application.
                    UpdateStatus(45);


                    _UpdateFinished = true;
                    CloseForm();
                    #endregion
                }
            }
            catch (Exception exp_Main)
            {
                ex = exp_Main;
                throw new ApplicationException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Button that starts the update
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]

        private void mB_Aktualisieren_Click(object sender, EventArgs e)
        {
            
            // The button is hidden in the designer. A click runs the client update again with the
            // start-up values.
            UpdateApp(Program._ArgApp.Path, Program._ArgApp.Name, Program._ArgApp.UpdatePath, Program._ArgApp.Version,
                      Program._ArgApp.GUID, true, false);
        }
        /// <summary>
        /// Called when the main form is closing
        /// </summary>
        [VersionControl("2006-03-30", EDeveloper.MelveTec, EChanges.AddedAndChanged,
                        "Added")]
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            
            ProcessStartInfo PSI;
            try
            {
                // After an error the form closes without the question and without starting the
                // application again.
                if (_UpdateError == false)
                {
                    #region CancelAndFinished
                    // A finished update sets the cancel flag so the polling threads stop, and logs
                    // Closing and then Idle. It then starts the target application again with its
                    // original arguments, unless NoUpdate is set while SecondTime is not.
                    if (_UpdateFinished == true)
                    {
                        _UpdateCancel = true;
                        _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.Closing);
                        _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.Idle);
                        if (!(NoUpdate == true && SecondTime == false))
                        {
                            PSI =
                                new ProcessStartInfo(Path.GetFullPath(Program._ArgApp.Path + Program._ArgApp.Name));
                            PSI.Arguments = Program._ArgApp.Param;
                            Process.Start(PSI);
                        }
                    }
                    #endregion
                    #region CancelAndNotFinished
                    // Once both flags are true the question below is skipped. Otherwise the user
                    // is asked whether to stop.
                    if (_UpdateCancel == true) _UpdateFinished = true;
                    // Answering No cancels the close and logs that the update was not done.
                    // Answering Yes stops the job, waits a second, and sets both flags so the
                    // polling threads end.
                    if (_UpdateFinished == false || _UpdateCancel == false)
                    {
                        if (Program._ArgApp.NoMessage == false)
                        {
                            if (
                                ShowMessageBox(41, 33, MessageBoxButtons.YesNo, MessageBoxIcon.Information) ==
                                DialogResult.No)
                            {
                                e.Cancel = true;
                                _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.NecessitiesUpdateNotPerformed);
                            }
                            else
                            {
                                if (_DITSJob != null) _DITSJob.Stop();
                                Thread.Sleep(1000);
                                _UpdateCancel = true;
                                _UpdateFinished = true;
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                _UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.AllgemeinerFehler);
                if (Program._ArgApp.NoMessage == false)
                    MessageBox.Show(ex.Message + "\n\r" + ex.StackTrace);
                throw new ApplicationException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This methode clears de directory for client update and in it's subdirectorys all files and directory
        /// </summary>
        private void UpdateVerzeichnisleeren(string AppPath, string UpdatePath)
        {
            DirectoryInfo dir, dfi;
            Exception ex;
            try
            {
                // Files are deleted through _BU first, then each subfolder with its whole tree
                // after its read-only flag is cleared. The folder itself is removed last, which
                // works only because it is empty by then.
                if (Directory.Exists(UpdatePath))
                {
                    dir = new DirectoryInfo(UpdatePath);
                    if (dir == null || !(dir.Exists)) return;
                    // The first failure in a subfolder is logged and rethrown wrapped.
                    _BU.DeleteFilesOfDirectory(AppPath, dir);
                    foreach (DirectoryInfo d in dir.GetDirectories())
                    {
                        try
                        {
                            if ((d.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                d.Attributes -= FileAttributes.ReadOnly;
                            d.Delete(true);
                        }
                        catch (Exception exp_DiS)
                        {
                            ex = exp_DiS;
                            _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.AllgemeinerFehler);
                            throw new ApplicationException(ex.Message, ex);
                        }

                    }
                    // Directory.Delete without recursion needs an empty folder. CreateJob creates
                    // the folder again before the next download.
                    dir.Delete();
                }
            }
            catch (Exception exp_Main)
            {
                ex = exp_Main;
                throw new ApplicationException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This methode searches the first subdirectory, only if there are no further subdirectorys all files of the directory will be deleted
        /// </summary>
        private void DeleteVerzeichnisAndDateien(string AppPath, DirectoryInfo Direct)
        {
            if (Direct.GetDirectories().Length > 0)
                DeleteVerzeichnisAndDateien(AppPath, Direct.GetDirectories()[0]);
            else
                _BU.DeleteFilesOfDirectory(AppPath, Direct);
        }
        /// <summary>
        /// Clear all resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components before HF and the base form.
            if (disposing && (components != null)) components.Dispose();
            // The hidden helper form lives as long as this form; left to its finalizer it would marshal to a gone UI thread.
            if (disposing && HF != null) HF.Dispose();
            base.Dispose(disposing);
        }
        #region Delegate

        /// <summary>
        /// Changes all during the update needed textors
        /// </summary>
        private void UpdateAlteVers(string version)
        {
            
            // Each wrapper in this region follows the same pattern: when called from a polling or
            // event thread, it calls itself again through Invoke with the same arguments on the UI
            // thread. Invoke blocks the caller until the control has changed.
            if (mlb_AlteVers.InvokeRequired)
                mlb_AlteVers.Invoke(new UpdateTextDelegate(UpdateAlteVers), new object[] {version});
            else
                mlb_AlteVers.Text = version;
        }

        /// <summary>
        /// Changes all during the update needed textors
        /// </summary>
        private void UpdateNeueVers(string version)
        {
            
            if (mlb_AlteVers.InvokeRequired)
                mlb_NeueVers.Invoke(new UpdateTextDelegate(UpdateNeueVers), new object[] {version});
            else
                mlb_NeueVers.Text = version;
        }
        /// <summary>
        /// Changes all during the update needed textors
        /// </summary>
        private void UpdateStatus(int textID)
        {
            
            // Takes a text ID, not a string, so the status text follows the chosen language.
            if (LB_Status.InvokeRequired)
                LB_Status.Invoke(new UpdateTextIDDelegate(UpdateStatus), new object[] {textID});
            else
                LB_Status.TextID = textID;
        }
        /// <summary>
        /// Changes all during the update needed textors
        /// </summary>
        private void UpdateVerstZeit(string txt)
        {
            
            if (LB_VerStr_Zeit.InvokeRequired)
                LB_VerStr_Zeit.Invoke(new UpdateTextDelegate(UpdateVerstZeit), new object[] {txt});
            else
                LB_VerStr_Zeit.Text = txt;
        }
        /// <summary>
        /// Changes all during the update needed textors
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void UpdateVerbZeit(string txt)
        {
            
            if (LB_VerBl_Zeit.InvokeRequired)
                LB_VerBl_Zeit.Invoke(new UpdateTextDelegate(UpdateVerbZeit), new object[] {txt});
            else
                LB_VerBl_Zeit.Text = txt;
        }
        /// <summary>
        /// Changes all during the update needed textors
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void UpdateAnzUebertragen(string txt)
        {
            
            if (LB_Anz_Uebertr.InvokeRequired)
                LB_Anz_Uebertr.Invoke(new UpdateTextDelegate(UpdateAnzUebertragen), new object[] {txt});
            else
                LB_Anz_Uebertr.Text = txt;
        }
        /// <summary>
        /// Changes all during the update needed textors
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void UpdateAnzTotal(string txt)
        {
            
            if (LB_Anz_Total.InvokeRequired)
                LB_Anz_Total.Invoke(new UpdateTextDelegate(UpdateAnzTotal), new object[] {txt});
            else
                LB_Anz_Total.Text = txt;
        }
        /// <summary>
        /// Changes all during the update needed textors
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void UpdateUebertragen(string txt)
        {
            
            if (LB_Übertragen.InvokeRequired)
                LB_Übertragen.Invoke(new UpdateTextDelegate(UpdateUebertragen), new object[] {txt});
            else
                LB_Übertragen.Text = txt;
        }
        /// <summary>
        /// Changes all during the update needed textors
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void UpdateTotal(string txt)
        {
            
            if (LB_Verbleibend.InvokeRequired)
                LB_Verbleibend.Invoke(new UpdateTextDelegate(UpdateTotal), new object[] {txt});
            else
                LB_Verbleibend.Text = txt;
        }
        /// <summary>
        /// Changes all during the update needed textors
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void UpdateGeschw(string txt)
        {
            
            if (LB_Geschw.InvokeRequired)
                LB_Geschw.Invoke(new UpdateTextDelegate(UpdateGeschw), new object[] {txt});
            else
                LB_Geschw.Text = txt;
        }

        /// <summary>
        /// Changes the form size
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void ChangeFormSize(int width, int height)
        {
            
            // Resizes the whole form; BT_Erweitert_Click and FormMain_Load switch between the two
            // layouts with it.
            if (this.InvokeRequired)
                this.Invoke(new ChangeSizeDelegate(ChangeFormSize), new object[] {width, height});
            else
                this.Size = new Size(width, height);
        }

        /// <summary>
        /// Changes the image index of the expand button
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void ChangeButtonImageIndex(int idx)
        {
            
            if (BT_Erweitert.InvokeRequired)
                BT_Erweitert.Invoke(new ChangeButtonImageIndexDelegate(ChangeButtonImageIndex), new object[] {idx});
            else
                BT_Erweitert.ImageIndex = idx;
        }
        /// <summary>
        /// Sets the dataset of the datgrid
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void SetDataSetGrid(string AppPath, UltraDataSource DS)
        {
            // The test is the other way round from the other wrappers, but it works the same: bind
            // directly on the UI thread, otherwise go through Invoke.
            if (!Grid_Files.InvokeRequired)
            {
                Grid_Files.DataSource = DS;
                if (DS != null)
                {
                    _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.FillGrid);
                    // After binding, the URL column is sized to fit its visible rows. A null data
                    // source logs ClearGrid instead.
                    Grid_Files.DisplayLayout.Bands[0].Columns["URL"].Width =
                        Grid_Files.DisplayLayout.Bands[0].Columns["URL"].CalculateAutoResizeWidth(
                            PerformAutoSizeType.VisibleRows, false);
                }
                else _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ClearGrid);
            }
            else
            {
                Grid_Files.Invoke(new SetDataSGridDelegate(SetDataSetGrid), new object[] {AppPath, DS});
            }
        }
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void PerformStepPGBGesamt()
        {
            if (PGB_Gesamt.InvokeRequired)
            {
                PGB_Gesamt.Invoke(new PerformStepdelegate(PerformStepPGBGesamt));
            }
            else
            {
                PGB_Gesamt.PerformStep();
            }
        }
        /// <summary>
        /// Sets the overall bar directly to a 0–100 value computed by UpdateFileInfo.
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void SetStepPGBGesamt(int percent)
        {
            if (PGB_Gesamt.InvokeRequired)
            {
                PGB_Gesamt.Invoke(new SetStepDelegate(SetStepPGBGesamt), new object[] {percent});
            }
            else
            {
                PGB_Gesamt.Value = percent;
            }

        }
        /// <summary>
        /// Forces an immediate repaint after a row's progress changes.
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void UpdateForm()
        {
            if (this.InvokeRequired)
            {


                this.Invoke(new PerformStepdelegate(UpdateForm));
            }
            else this.Update();
        }
        /// <summary>
        /// Used from polling threads and event handlers. Close raises FormClosing on the UI thread,
        /// and FormClosing decides whether to start the application again.
        /// </summary>
        [VersionControl("2006-04-01", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        public void CloseForm()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new PerformStepdelegate(CloseForm));
            }
            else
            this.Close();
        }
        /// <summary>
        /// The row index comes from _DicFileRow. It matches the grid row because rows are only
        /// appended to DS_Files and the grid is bound to it.
        /// </summary>
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void UpdateCellValueOfRow(int RowIdx, string CellKey, string Value)
        {
            if (Grid_Files.InvokeRequired)
            {
                Grid_Files.Invoke(new UpdateCellValueOfRowDelegate(UpdateCellValueOfRow),
                                  new object[] {RowIdx, CellKey, Value});
            }
            else
            {
                Grid_Files.Rows[RowIdx].Cells[CellKey].Value = Value;
            }
        }
        [VersionControl("2006-03-28", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void UpdateColorOfRow(string AppPath, int RowIdx, Color color)
        {
            try
            {
                if (Grid_Files.InvokeRequired)
                {
                    Grid_Files.Invoke(new UpdateColorOfRowDelegate(UpdateColorOfRow), new object[] {AppPath, RowIdx, color});

                }
                else
                {
                    Grid_Files.Rows[RowIdx].Appearance.BackColor = color;
                    Grid_Files.ActiveRowScrollRegion.ScrollRowIntoView(Grid_Files.Rows[RowIdx]);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Sets the Correct cell's image from imageList2 and scrolls the row into view, so the hash
        /// result of each file is visible as it is checked.
        /// </summary>
        [VersionControl("2006-03-29", EDeveloper.MelveTec, EChanges.Added,
                        "Added")]
        private void UpdateImageOfRow(string AppPath, int RowIdx, int IdxImage)
        {
            try
            {
                #region Grid_Files Invoke InvokeRequired
                if (Grid_Files.InvokeRequired)
                {
                    Grid_Files.Invoke(new UpdateImageOfRowDelegate(UpdateImageOfRow), new object[] {AppPath, RowIdx, IdxImage});
                }
                else
                {
                    Grid_Files.Rows[RowIdx].Cells["Correct"].Appearance.Image = imageList2.Images[IdxImage];
                    Grid_Files.ActiveRowScrollRegion.ScrollRowIntoView(Grid_Files.Rows[RowIdx]);
                }
                #endregion
            }
            catch (Exception ex)
            {
                _UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.AllgemeinerFehler);
                throw new ApplicationException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Sets the window title, marshalled to the UI thread when needed.
        /// </summary>
        private void UpdateTextForm(string txt)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateTextDelegate(UpdateTextForm), new object[] {txt});
            }
            else
            {
                this.Text = txt;
            }
        }
        /// <summary>
        /// Provides a message box
        /// </summary>
        /// <param name="TextID">Textmessage as ID</param>
        /// <param name="CaptionID">Headertext as ID</param>
        /// <param name="MB">The buttons</param>
        /// <param name="Icon">The icon</param>
        public DialogResult ShowMessageBox(int TextID, int CaptionID, MessageBoxButtons MB, MessageBoxIcon Icon)
        {
            // The result travels through the DR field. Off the UI thread, the Invoke return value
            // is dropped; the inner call stores its answer in DR, and Invoke returns only after
            // that, so the outer call reads the answer.
            if (this.InvokeRequired)
            {
                this.Invoke(new MessageBoxDelegate(ShowMessageBox), new object[] {TextID, CaptionID, MB, Icon});
            }
            else
            {
                // Shows a localized box owned by this form, with text and caption looked up by ID
                // in the shared loader.
                DR = ManagedMessageBox.Show(_languageManager, this, TextID, CaptionID, MB, Icon);
            }
            return DR;
        }
        #endregion
        #region Vom Windows Forms Designer generierter Code

        /// <summary>
        /// 
        /// The components of the main form
        /// 
        /// </summary>
        private PictureBox PB_Frame;
        /// <summary>
        /// Outer box holding the status, time and volume groups. The constructor recolours it from
        /// BGColorGB.
        /// </summary>
        private MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGroupBox GB_Main;
        private MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGroupBox GB_Status;
        private MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGroupBox GB_Volume;
        private MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGroupBox GB_Time;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Status_Bez;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Datei_Bez;

        /// <summary>
        /// Status label that UpdateStatus sets by text ID.
        /// </summary>
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Status;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Einheit_Time2;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Einheit_Time1;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Geschw;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_VerBl_Zeit;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_VerStr_Zeit;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Geschwind_Bez;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_VerBl_Zeit_Bez;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_VerStr_Zeit_Bez;

        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Einheit_Speed;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Übertragen_bez;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Einheit1;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Verbleibend;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Übertragen;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Verbleibend_Bez;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Einheit2;

        private MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGroupBox GB_FileList;
        private MILATIA.Windows.Forms.Controls.ManagedButton BT_Erweitert;
        /// <summary>
        /// Holds the two arrow images for BT_Erweitert: index 0 when the form is expanded, 1 when
        /// it is collapsed.
        /// </summary>
        private ImageList imageList1;

        private MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGrid Grid_Files;
        private MILATIA.Windows.Forms.Controls.ManagedButton mB_Aktualisieren;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Anz_Total;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Strich;
        private MILATIA.Windows.Forms.Controls.ManagedLabel LB_Anz_Uebertr;
        /// <summary>
        /// Data source with nine columns that mirror the grid band. UpdateApp and
        /// CreateJobWithErrorFiles append rows, and ReturnStatusSettings clears them.
        /// </summary>
        private UltraDataSource DS_Files;
        /// <summary>
        /// Overall download progress, set to 0–100 by SetStepPGBGesamt.
        /// </summary>
        private UltraProgressBar PGB_Gesamt;
        /// <summary>
        /// Hidden editor control for the Percent column, so each row draws its value as a progress
        /// bar.
        /// </summary>
        private UltraProgressBar PGB_Percent;
        /// <summary>
        /// Images for the Correct column: index 0 for a matching hash, index 1 for a mismatch.
        /// </summary>
        private ImageList imageList2;
        private MILATIA.Windows.Forms.Controls.ManagedLabel mlb_AlteVers_Bez;
        private MILATIA.Windows.Forms.Controls.ManagedLabel mlb_NeueVers;
        private MILATIA.Windows.Forms.Controls.ManagedLabel mlb_AlteVers;
        private MILATIA.Windows.Forms.Controls.ManagedLabel mlb_NeueVers_Bez;
        
        /// <summary>
        /// 
        /// the container for the components
        /// 
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Last message box result. ShowMessageBox reads it after a cross-thread Invoke.
        /// </summary>
        private System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.None;

        /// <summary>
        /// Initializes the form and all initial gui values.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn FullName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FullName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn URL = new Infragistics.Win.UltraWinGrid.UltraGridColumn("URL");
            Infragistics.Win.UltraWinGrid.UltraGridColumn TransferdVolume = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TransferdVolume");
            Infragistics.Win.UltraWinGrid.UltraGridColumn TotalVolume = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TotalVolume");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Percent = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Percent");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn MD5Soll = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MD5Soll");
            Infragistics.Win.UltraWinGrid.UltraGridColumn MD5Haben = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MD5Haben");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Volume = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Volume");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Correct = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Correct");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("FullName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("URL");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TransferdVolume");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TotalVolume");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Percent");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MD5Soll");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MD5Haben");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Volume");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Correct");
            this.PGB_Percent = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.PB_Frame = new System.Windows.Forms.PictureBox();
            this.GB_Main = new MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGroupBox();
            this.PGB_Gesamt = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.BT_Erweitert = new MILATIA.Windows.Forms.Controls.ManagedButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.GB_Volume = new MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGroupBox();
            this.LB_Einheit2 = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Einheit1 = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Verbleibend = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Übertragen = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Verbleibend_Bez = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Übertragen_bez = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.GB_Time = new MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGroupBox();
            this.LB_Einheit_Speed = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Einheit_Time2 = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Einheit_Time1 = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Geschw = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_VerBl_Zeit = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_VerStr_Zeit = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Geschwind_Bez = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_VerBl_Zeit_Bez = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_VerStr_Zeit_Bez = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.GB_Status = new MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGroupBox();
            this.mlb_NeueVers = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.mlb_AlteVers = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.mlb_NeueVers_Bez = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.mlb_AlteVers_Bez = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Anz_Total = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Strich = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Anz_Uebertr = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Status = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Datei_Bez = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.LB_Status_Bez = new MILATIA.Windows.Forms.Controls.ManagedLabel();
            this.mB_Aktualisieren = new MILATIA.Windows.Forms.Controls.ManagedButton();
            this.GB_FileList = new MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGroupBox();
            this.Grid_Files = new MILATIA.Windows.Forms.InfragisticsControls.ManagedUltraGrid();
            this.DS_Files = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Frame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GB_Main)).BeginInit();
            this.GB_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GB_Volume)).BeginInit();
            this.GB_Volume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GB_Time)).BeginInit();
            this.GB_Time.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GB_Status)).BeginInit();
            this.GB_Status.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GB_FileList)).BeginInit();
            this.GB_FileList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Files)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DS_Files)).BeginInit();
            this.SuspendLayout();
            // 
            // PGB_Percent
            // 
            this.PGB_Percent.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Optimized;
            appearance1.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.PGB_Percent.Appearance = appearance1;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.PGB_Percent.FillAppearance = appearance2;
            this.PGB_Percent.Location = new System.Drawing.Point(102, 89);
            this.PGB_Percent.Name = "PGB_Percent";
            this.PGB_Percent.Size = new System.Drawing.Size(75, 23);
            this.PGB_Percent.TabIndex = 6;
            this.PGB_Percent.Text = "[Formatted]";
            this.PGB_Percent.Visible = false;
            // 
            // PB_Frame
            // 
            this.PB_Frame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PB_Frame.BackgroundImage")));
            this.PB_Frame.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PB_Frame.Dock = System.Windows.Forms.DockStyle.Top;
            this.PB_Frame.Location = new System.Drawing.Point(0, 0);
            this.PB_Frame.Name = "PB_Frame";
            this.PB_Frame.Size = new System.Drawing.Size(666, 94);
            this.PB_Frame.TabIndex = 1;
            this.PB_Frame.TabStop = false;
            // 
            // GB_Main
            // 
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(212)))), ((int)(((byte)(229)))));
            this.GB_Main.Appearance = appearance3;
            this.GB_Main.BackColorInternal = System.Drawing.SystemColors.Control;
            this.GB_Main.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.GB_Main.Controls.Add(this.PGB_Gesamt);
            this.GB_Main.Controls.Add(this.BT_Erweitert);
            this.GB_Main.Controls.Add(this.GB_Volume);
            this.GB_Main.Controls.Add(this.GB_Time);
            this.GB_Main.Controls.Add(this.GB_Status);
            this.GB_Main.Location = new System.Drawing.Point(12, 100);
            this.GB_Main.Name = "GB_Main";
            this.GB_Main.Size = new System.Drawing.Size(642, 260);
            this.GB_Main.TabIndex = 2;
            // 
            // PGB_Gesamt
            // 
            appearance4.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance4.BorderColor = System.Drawing.Color.Silver;
            this.PGB_Gesamt.Appearance = appearance4;
            this.PGB_Gesamt.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted4;
            appearance5.BackColor = System.Drawing.Color.DarkBlue;
            this.PGB_Gesamt.FillAppearance = appearance5;
            this.PGB_Gesamt.Location = new System.Drawing.Point(17, 103);
            this.PGB_Gesamt.Name = "PGB_Gesamt";
            this.PGB_Gesamt.Size = new System.Drawing.Size(604, 23);
            this.PGB_Gesamt.TabIndex = 6;
            this.PGB_Gesamt.Text = "[Formatted]";
            this.PGB_Gesamt.Value = 50;
            // 
            // BT_Erweitert
            // 
            this.BT_Erweitert.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.BT_Erweitert.ImageIndex = 1;
            this.BT_Erweitert.ImageList = this.imageList1;
            this.BT_Erweitert.Location = new System.Drawing.Point(519, 221);
            this.BT_Erweitert.Name = "BT_Erweitert";
            this.BT_Erweitert.Size = new System.Drawing.Size(100, 28);
            this.BT_Erweitert.TabIndex = 4;
            this.BT_Erweitert.Text = "erweitert";
            this.BT_Erweitert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BT_Erweitert.TextID = 15;
            this.BT_Erweitert.UseVisualStyleBackColor = true;
            this.BT_Erweitert.Click += new System.EventHandler(this.BT_Erweitert_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "zurueck_dunkler.gif");
            this.imageList1.Images.SetKeyName(1, "vor_dunkler.gif");
            // 
            // GB_Volume
            // 
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.GB_Volume.Appearance = appearance6;
            this.GB_Volume.BackColorInternal = System.Drawing.Color.WhiteSmoke;
            this.GB_Volume.Controls.Add(this.LB_Einheit2);
            this.GB_Volume.Controls.Add(this.LB_Einheit1);
            this.GB_Volume.Controls.Add(this.LB_Verbleibend);
            this.GB_Volume.Controls.Add(this.LB_Übertragen);
            this.GB_Volume.Controls.Add(this.LB_Verbleibend_Bez);
            this.GB_Volume.Controls.Add(this.LB_Übertragen_bez);
            this.GB_Volume.Location = new System.Drawing.Point(321, 132);
            this.GB_Volume.Name = "GB_Volume";
            this.GB_Volume.Size = new System.Drawing.Size(300, 87);
            this.GB_Volume.TabIndex = 3;
            this.GB_Volume.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // LB_Einheit2
            // 
            this.LB_Einheit2.AutoSize = true;
            this.LB_Einheit2.Location = new System.Drawing.Point(215, 48);
            this.LB_Einheit2.Name = "LB_Einheit2";
            this.LB_Einheit2.Size = new System.Drawing.Size(39, 13);
            this.LB_Einheit2.TabIndex = 5;
            this.LB_Einheit2.Text = "kBytes";
            this.LB_Einheit2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Einheit2.TextID = 13;
            // 
            // LB_Einheit1
            // 
            this.LB_Einheit1.AutoSize = true;
            this.LB_Einheit1.Location = new System.Drawing.Point(215, 22);
            this.LB_Einheit1.Name = "LB_Einheit1";
            this.LB_Einheit1.Size = new System.Drawing.Size(39, 13);
            this.LB_Einheit1.TabIndex = 4;
            this.LB_Einheit1.Text = "kBytes";
            this.LB_Einheit1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Einheit1.TextID = 13;
            // 
            // LB_Verbleibend
            // 
            this.LB_Verbleibend.Location = new System.Drawing.Point(148, 48);
            this.LB_Verbleibend.Name = "LB_Verbleibend";
            this.LB_Verbleibend.Size = new System.Drawing.Size(61, 13);
            this.LB_Verbleibend.TabIndex = 3;
            this.LB_Verbleibend.Text = "0";
            this.LB_Verbleibend.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.LB_Verbleibend.TextID = -1;
            // 
            // LB_Übertragen
            // 
            this.LB_Übertragen.Location = new System.Drawing.Point(145, 22);
            this.LB_Übertragen.Name = "LB_Übertragen";
            this.LB_Übertragen.Size = new System.Drawing.Size(64, 13);
            this.LB_Übertragen.TabIndex = 2;
            this.LB_Übertragen.Text = "0";
            this.LB_Übertragen.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.LB_Übertragen.TextID = -1;
            // 
            // LB_Verbleibend_Bez
            // 
            this.LB_Verbleibend_Bez.AutoSize = true;
            this.LB_Verbleibend_Bez.Location = new System.Drawing.Point(21, 48);
            this.LB_Verbleibend_Bez.Name = "LB_Verbleibend_Bez";
            this.LB_Verbleibend_Bez.Size = new System.Drawing.Size(34, 13);
            this.LB_Verbleibend_Bez.TabIndex = 1;
            this.LB_Verbleibend_Bez.Text = "Total:";
            this.LB_Verbleibend_Bez.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Verbleibend_Bez.TextID = 22;
            // 
            // LB_Übertragen_bez
            // 
            this.LB_Übertragen_bez.AutoSize = true;
            this.LB_Übertragen_bez.Location = new System.Drawing.Point(21, 21);
            this.LB_Übertragen_bez.Name = "LB_Übertragen_bez";
            this.LB_Übertragen_bez.Size = new System.Drawing.Size(63, 13);
            this.LB_Übertragen_bez.TabIndex = 0;
            this.LB_Übertragen_bez.Text = "Übertragen:";
            this.LB_Übertragen_bez.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Übertragen_bez.TextID = 11;
            // 
            // GB_Time
            // 
            this.GB_Time.BackColorInternal = System.Drawing.Color.WhiteSmoke;
            this.GB_Time.Controls.Add(this.PGB_Percent);
            this.GB_Time.Controls.Add(this.LB_Einheit_Speed);
            this.GB_Time.Controls.Add(this.LB_Einheit_Time2);
            this.GB_Time.Controls.Add(this.LB_Einheit_Time1);
            this.GB_Time.Controls.Add(this.LB_Geschw);
            this.GB_Time.Controls.Add(this.LB_VerBl_Zeit);
            this.GB_Time.Controls.Add(this.LB_VerStr_Zeit);
            this.GB_Time.Controls.Add(this.LB_Geschwind_Bez);
            this.GB_Time.Controls.Add(this.LB_VerBl_Zeit_Bez);
            this.GB_Time.Controls.Add(this.LB_VerStr_Zeit_Bez);
            this.GB_Time.Location = new System.Drawing.Point(17, 132);
            this.GB_Time.Name = "GB_Time";
            this.GB_Time.Size = new System.Drawing.Size(300, 117);
            this.GB_Time.TabIndex = 2;
            this.GB_Time.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // LB_Einheit_Speed
            // 
            this.LB_Einheit_Speed.AutoSize = true;
            this.LB_Einheit_Speed.Location = new System.Drawing.Point(243, 74);
            this.LB_Einheit_Speed.Name = "LB_Einheit_Speed";
            this.LB_Einheit_Speed.Size = new System.Drawing.Size(43, 13);
            this.LB_Einheit_Speed.TabIndex = 8;
            this.LB_Einheit_Speed.Text = "kb/Sek";
            this.LB_Einheit_Speed.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Einheit_Speed.TextID = 10;
            // 
            // LB_Einheit_Time2
            // 
            this.LB_Einheit_Time2.AutoSize = true;
            this.LB_Einheit_Time2.Location = new System.Drawing.Point(243, 48);
            this.LB_Einheit_Time2.Name = "LB_Einheit_Time2";
            this.LB_Einheit_Time2.Size = new System.Drawing.Size(23, 13);
            this.LB_Einheit_Time2.TabIndex = 7;
            this.LB_Einheit_Time2.Text = "min";
            this.LB_Einheit_Time2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Einheit_Time2.TextID = 8;
            // 
            // LB_Einheit_Time1
            // 
            this.LB_Einheit_Time1.AutoSize = true;
            this.LB_Einheit_Time1.Location = new System.Drawing.Point(243, 21);
            this.LB_Einheit_Time1.Name = "LB_Einheit_Time1";
            this.LB_Einheit_Time1.Size = new System.Drawing.Size(23, 13);
            this.LB_Einheit_Time1.TabIndex = 6;
            this.LB_Einheit_Time1.Text = "min";
            this.LB_Einheit_Time1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Einheit_Time1.TextID = 8;
            // 
            // LB_Geschw
            // 
            this.LB_Geschw.Location = new System.Drawing.Point(184, 73);
            this.LB_Geschw.Name = "LB_Geschw";
            this.LB_Geschw.Size = new System.Drawing.Size(53, 13);
            this.LB_Geschw.TabIndex = 5;
            this.LB_Geschw.Text = "0";
            this.LB_Geschw.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.LB_Geschw.TextID = -1;
            // 
            // LB_VerBl_Zeit
            // 
            this.LB_VerBl_Zeit.AutoSize = true;
            this.LB_VerBl_Zeit.Location = new System.Drawing.Point(203, 47);
            this.LB_VerBl_Zeit.Name = "LB_VerBl_Zeit";
            this.LB_VerBl_Zeit.Size = new System.Drawing.Size(34, 13);
            this.LB_VerBl_Zeit.TabIndex = 4;
            this.LB_VerBl_Zeit.Text = "00:00";
            this.LB_VerBl_Zeit.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.LB_VerBl_Zeit.TextID = -1;
            // 
            // LB_VerStr_Zeit
            // 
            this.LB_VerStr_Zeit.AutoSize = true;
            this.LB_VerStr_Zeit.Location = new System.Drawing.Point(203, 20);
            this.LB_VerStr_Zeit.Name = "LB_VerStr_Zeit";
            this.LB_VerStr_Zeit.Size = new System.Drawing.Size(34, 13);
            this.LB_VerStr_Zeit.TabIndex = 3;
            this.LB_VerStr_Zeit.Text = "00:00";
            this.LB_VerStr_Zeit.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.LB_VerStr_Zeit.TextID = -1;
            // 
            // LB_Geschwind_Bez
            // 
            this.LB_Geschwind_Bez.AutoSize = true;
            this.LB_Geschwind_Bez.Location = new System.Drawing.Point(13, 74);
            this.LB_Geschwind_Bez.Name = "LB_Geschwind_Bez";
            this.LB_Geschwind_Bez.Size = new System.Drawing.Size(88, 13);
            this.LB_Geschwind_Bez.TabIndex = 2;
            this.LB_Geschwind_Bez.Text = "Geschwindigkeit:";
            this.LB_Geschwind_Bez.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Geschwind_Bez.TextID = 9;
            // 
            // LB_VerBl_Zeit_Bez
            // 
            this.LB_VerBl_Zeit_Bez.AutoSize = true;
            this.LB_VerBl_Zeit_Bez.Location = new System.Drawing.Point(13, 48);
            this.LB_VerBl_Zeit_Bez.Name = "LB_VerBl_Zeit_Bez";
            this.LB_VerBl_Zeit_Bez.Size = new System.Drawing.Size(92, 13);
            this.LB_VerBl_Zeit_Bez.TabIndex = 1;
            this.LB_VerBl_Zeit_Bez.Text = "verbleibende Zeit:";
            this.LB_VerBl_Zeit_Bez.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_VerBl_Zeit_Bez.TextID = 7;
            // 
            // LB_VerStr_Zeit_Bez
            // 
            this.LB_VerStr_Zeit_Bez.AutoSize = true;
            this.LB_VerStr_Zeit_Bez.Location = new System.Drawing.Point(13, 21);
            this.LB_VerStr_Zeit_Bez.Name = "LB_VerStr_Zeit_Bez";
            this.LB_VerStr_Zeit_Bez.Size = new System.Drawing.Size(89, 13);
            this.LB_VerStr_Zeit_Bez.TabIndex = 0;
            this.LB_VerStr_Zeit_Bez.Text = "verstrichene Zeit:";
            this.LB_VerStr_Zeit_Bez.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_VerStr_Zeit_Bez.TextID = 6;
            // 
            // GB_Status
            // 
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.GB_Status.Appearance = appearance7;
            this.GB_Status.BackColorInternal = System.Drawing.Color.WhiteSmoke;
            this.GB_Status.Controls.Add(this.mlb_NeueVers);
            this.GB_Status.Controls.Add(this.mlb_AlteVers);
            this.GB_Status.Controls.Add(this.mlb_NeueVers_Bez);
            this.GB_Status.Controls.Add(this.mlb_AlteVers_Bez);
            this.GB_Status.Controls.Add(this.LB_Anz_Total);
            this.GB_Status.Controls.Add(this.LB_Strich);
            this.GB_Status.Controls.Add(this.LB_Anz_Uebertr);
            this.GB_Status.Controls.Add(this.LB_Status);
            this.GB_Status.Controls.Add(this.LB_Datei_Bez);
            this.GB_Status.Controls.Add(this.LB_Status_Bez);
            this.GB_Status.Location = new System.Drawing.Point(17, 9);
            this.GB_Status.Name = "GB_Status";
            this.GB_Status.Size = new System.Drawing.Size(604, 88);
            this.GB_Status.TabIndex = 0;
            this.GB_Status.UseAppStyling = false;
            this.GB_Status.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // mlb_NeueVers
            // 
            this.mlb_NeueVers.AutoSize = true;
            this.mlb_NeueVers.Location = new System.Drawing.Point(499, 53);
            this.mlb_NeueVers.Name = "mlb_NeueVers";
            this.mlb_NeueVers.Size = new System.Drawing.Size(40, 13);
            this.mlb_NeueVers.TabIndex = 13;
            this.mlb_NeueVers.Text = "1.0.0.1";
            this.mlb_NeueVers.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.mlb_NeueVers.TextID = -1;
            // 
            // mlb_AlteVers
            // 
            this.mlb_AlteVers.AutoSize = true;
            this.mlb_AlteVers.Location = new System.Drawing.Point(499, 23);
            this.mlb_AlteVers.Name = "mlb_AlteVers";
            this.mlb_AlteVers.Size = new System.Drawing.Size(40, 13);
            this.mlb_AlteVers.TabIndex = 12;
            this.mlb_AlteVers.Text = "1.0.0.0";
            this.mlb_AlteVers.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.mlb_AlteVers.TextID = -1;
            // 
            // mlb_NeueVers_Bez
            // 
            this.mlb_NeueVers_Bez.AutoSize = true;
            this.mlb_NeueVers_Bez.Location = new System.Drawing.Point(391, 53);
            this.mlb_NeueVers_Bez.Name = "mlb_NeueVers_Bez";
            this.mlb_NeueVers_Bez.Size = new System.Drawing.Size(74, 13);
            this.mlb_NeueVers_Bez.TabIndex = 11;
            this.mlb_NeueVers_Bez.Text = "Neue Version:";
            this.mlb_NeueVers_Bez.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.mlb_NeueVers_Bez.TextID = 49;
            // 
            // mlb_AlteVers_Bez
            // 
            this.mlb_AlteVers_Bez.AutoSize = true;
            this.mlb_AlteVers_Bez.Location = new System.Drawing.Point(391, 23);
            this.mlb_AlteVers_Bez.Name = "mlb_AlteVers_Bez";
            this.mlb_AlteVers_Bez.Size = new System.Drawing.Size(86, 13);
            this.mlb_AlteVers_Bez.TabIndex = 10;
            this.mlb_AlteVers_Bez.Text = "Aktuelle Version:";
            this.mlb_AlteVers_Bez.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.mlb_AlteVers_Bez.TextID = 48;
            // 
            // LB_Anz_Total
            // 
            this.LB_Anz_Total.AutoSize = true;
            this.LB_Anz_Total.Location = new System.Drawing.Point(169, 53);
            this.LB_Anz_Total.Name = "LB_Anz_Total";
            this.LB_Anz_Total.Size = new System.Drawing.Size(13, 13);
            this.LB_Anz_Total.TabIndex = 9;
            this.LB_Anz_Total.Text = "0";
            this.LB_Anz_Total.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Anz_Total.TextID = -1;
            // 
            // LB_Strich
            // 
            this.LB_Strich.AutoSize = true;
            this.LB_Strich.Location = new System.Drawing.Point(151, 53);
            this.LB_Strich.Name = "LB_Strich";
            this.LB_Strich.Size = new System.Drawing.Size(12, 13);
            this.LB_Strich.TabIndex = 8;
            this.LB_Strich.Text = "/";
            this.LB_Strich.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Strich.TextID = -1;
            // 
            // LB_Anz_Uebertr
            // 
            this.LB_Anz_Uebertr.AutoSize = true;
            this.LB_Anz_Uebertr.Location = new System.Drawing.Point(132, 53);
            this.LB_Anz_Uebertr.Name = "LB_Anz_Uebertr";
            this.LB_Anz_Uebertr.Size = new System.Drawing.Size(13, 13);
            this.LB_Anz_Uebertr.TabIndex = 7;
            this.LB_Anz_Uebertr.Text = "0";
            this.LB_Anz_Uebertr.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Anz_Uebertr.TextID = -1;
            // 
            // LB_Status
            // 
            this.LB_Status.AutoSize = true;
            this.LB_Status.Location = new System.Drawing.Point(132, 23);
            this.LB_Status.Name = "LB_Status";
            this.LB_Status.Size = new System.Drawing.Size(168, 13);
            this.LB_Status.TabIndex = 3;
            this.LB_Status.Text = "Versuche Verbindung aufzubauen";
            this.LB_Status.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Status.TextID = 3;
            // 
            // LB_Datei_Bez
            // 
            this.LB_Datei_Bez.AutoSize = true;
            this.LB_Datei_Bez.Location = new System.Drawing.Point(13, 53);
            this.LB_Datei_Bez.Name = "LB_Datei_Bez";
            this.LB_Datei_Bez.Size = new System.Drawing.Size(76, 13);
            this.LB_Datei_Bez.TabIndex = 1;
            this.LB_Datei_Bez.Text = "Aktuelle Datei:";
            this.LB_Datei_Bez.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Datei_Bez.TextID = 4;
            // 
            // LB_Status_Bez
            // 
            this.LB_Status_Bez.AutoSize = true;
            this.LB_Status_Bez.Location = new System.Drawing.Point(13, 23);
            this.LB_Status_Bez.Name = "LB_Status_Bez";
            this.LB_Status_Bez.Size = new System.Drawing.Size(40, 13);
            this.LB_Status_Bez.TabIndex = 0;
            this.LB_Status_Bez.Text = "Status:";
            this.LB_Status_Bez.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LB_Status_Bez.TextID = 2;
            // 
            // mB_Aktualisieren
            // 
            this.mB_Aktualisieren.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.mB_Aktualisieren.Image = ((System.Drawing.Image)(resources.GetObject("mB_Aktualisieren.Image")));
            this.mB_Aktualisieren.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.mB_Aktualisieren.Location = new System.Drawing.Point(323, 0);
            this.mB_Aktualisieren.Name = "mB_Aktualisieren";
            this.mB_Aktualisieren.Size = new System.Drawing.Size(100, 28);
            this.mB_Aktualisieren.TabIndex = 5;
            this.mB_Aktualisieren.Text = "aktualisieren";
            this.mB_Aktualisieren.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mB_Aktualisieren.TextID = 21;
            this.mB_Aktualisieren.UseCompatibleTextRendering = true;
            this.mB_Aktualisieren.UseVisualStyleBackColor = true;
            this.mB_Aktualisieren.Visible = false;
            this.mB_Aktualisieren.Click += new System.EventHandler(this.mB_Aktualisieren_Click);
            // 
            // GB_FileList
            // 
            this.GB_FileList.BackColorInternal = System.Drawing.SystemColors.Control;
            this.GB_FileList.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.GB_FileList.Controls.Add(this.Grid_Files);
            this.GB_FileList.Location = new System.Drawing.Point(12, 366);
            this.GB_FileList.Name = "GB_FileList";
            this.GB_FileList.Size = new System.Drawing.Size(642, 172);
            this.GB_FileList.TabIndex = 3;
            // 
            // Grid_Files
            // 
            this.Grid_Files.DataSource = this.DS_Files;
            appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(212)))), ((int)(((byte)(229)))));
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(212)))), ((int)(((byte)(229)))));
            this.Grid_Files.DisplayLayout.Appearance = appearance8;
            this.Grid_Files.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            FullName.Header.VisiblePosition = 1;
            FullName.Width = 139;
            URL.Header.VisiblePosition = 6;
            URL.Width = 128;
            TransferdVolume.Header.VisiblePosition = 2;
            TransferdVolume.Hidden = true;
            TotalVolume.Header.VisiblePosition = 3;
            TotalVolume.Hidden = true;
            Percent.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance9.TextHAlignAsString = "Center";
            appearance9.TextVAlignAsString = "Middle";
            Percent.CellAppearance = appearance9;
            Percent.EditorControl = this.PGB_Percent;
            Percent.Header.VisiblePosition = 0;
            Percent.Width = 116;
            MD5Soll.Header.VisiblePosition = 4;
            MD5Soll.Hidden = true;
            MD5Haben.Header.VisiblePosition = 5;
            MD5Haben.Hidden = true;
            Volume.Header.VisiblePosition = 7;
            Volume.Width = 127;
            Correct.Header.VisiblePosition = 8;
            Correct.Width = 123;
            ultraGridBand1.Columns.AddRange(new object[] {
            FullName,
            URL,
            TransferdVolume,
            TotalVolume,
            Percent,
            MD5Soll,
            MD5Haben,
            Volume,
            Correct});
            this.Grid_Files.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.Grid_Files.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.Grid_Files.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance10.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            this.Grid_Files.DisplayLayout.GroupByBox.Appearance = appearance10;
            appearance11.ForeColor = System.Drawing.SystemColors.GrayText;
            this.Grid_Files.DisplayLayout.GroupByBox.BandLabelAppearance = appearance11;
            this.Grid_Files.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance12.BackColor2 = System.Drawing.SystemColors.Control;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance12.ForeColor = System.Drawing.SystemColors.GrayText;
            this.Grid_Files.DisplayLayout.GroupByBox.PromptAppearance = appearance12;
            this.Grid_Files.DisplayLayout.MaxColScrollRegions = 1;
            this.Grid_Files.DisplayLayout.MaxRowScrollRegions = 1;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Grid_Files.DisplayLayout.Override.ActiveCellAppearance = appearance13;
            appearance14.BackColor = System.Drawing.SystemColors.Highlight;
            appearance14.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.Grid_Files.DisplayLayout.Override.ActiveRowAppearance = appearance14;
            this.Grid_Files.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.Grid_Files.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.Grid_Files.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.Grid_Files.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            this.Grid_Files.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
            this.Grid_Files.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.Grid_Files.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.Grid_Files.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
            this.Grid_Files.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            this.Grid_Files.DisplayLayout.Override.CardAreaAppearance = appearance15;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisPath;
            this.Grid_Files.DisplayLayout.Override.CellAppearance = appearance16;
            this.Grid_Files.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.Grid_Files.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            this.Grid_Files.DisplayLayout.Override.CellPadding = 0;
            this.Grid_Files.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(212)))), ((int)(((byte)(229)))));
            appearance17.BackColor2 = System.Drawing.Color.White;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            appearance17.FontData.BoldAsString = "True";
            appearance17.TextHAlignAsString = "Left";
            this.Grid_Files.DisplayLayout.Override.HeaderAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Window;
            appearance18.BorderColor = System.Drawing.Color.Silver;
            this.Grid_Files.DisplayLayout.Override.RowAppearance = appearance18;
            this.Grid_Files.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance19.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Grid_Files.DisplayLayout.Override.TemplateAddRowAppearance = appearance19;
            this.Grid_Files.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.Grid_Files.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.Grid_Files.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid_Files.ImageList = this.imageList2;
            this.Grid_Files.Location = new System.Drawing.Point(3, 0);
            this.Grid_Files.Name = "Grid_Files";
            this.Grid_Files.Size = new System.Drawing.Size(635, 169);
            this.Grid_Files.TabIndex = 5;
            this.Grid_Files.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.Grid_Files.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.Grid_Files_InitializeLayout);
            // 
            // DS_Files
            // 
            this.DS_Files.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7,
            ultraDataColumn8,
            ultraDataColumn9});
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "icon_haken.gif");
            this.imageList2.Images.SetKeyName(1, "error.gif");
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MidnightBlue;
            this.ClientSize = new System.Drawing.Size(666, 545);
            this.Controls.Add(this.GB_FileList);
            this.Controls.Add(this.GB_Main);
            this.Controls.Add(this.mB_Aktualisieren);
            this.Controls.Add(this.PB_Frame);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update";
            this.TextID = -1;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Controls.SetChildIndex(this.PB_Frame, 0);
            this.Controls.SetChildIndex(this.mB_Aktualisieren, 0);
            this.Controls.SetChildIndex(this.GB_Main, 0);
            this.Controls.SetChildIndex(this.GB_FileList, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Frame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GB_Main)).EndInit();
            this.GB_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GB_Volume)).EndInit();
            this.GB_Volume.ResumeLayout(false);
            this.GB_Volume.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GB_Time)).EndInit();
            this.GB_Time.ResumeLayout(false);
            this.GB_Time.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GB_Status)).EndInit();
            this.GB_Status.ResumeLayout(false);
            this.GB_Status.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GB_FileList)).EndInit();
            this.GB_FileList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Files)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DS_Files)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
