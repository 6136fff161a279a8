using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Resources;
using System.Xml;

using MILATIA;
using MILATIA.Cryptography;
using MILATIA.Globalization;
using MILATIA.NemoKat.Config;
using MILATIA.Net;
using ClassLibrary1;
using MILATIA.Windows.Updater;

namespace MILATIA.WinApp.Updater
{
    /// <summary>
    /// Parses arguments into _ArgApp, loads the texts and runs FormMain. The process exit code is
    /// whatever FormMain leaves in _ReturnCode.
    /// </summary>
    static class Program
    {
        public static MILATIA.WinApp.Updater.Aufrufparams _ArgApp = new Aufrufparams();
        public static ErrorReport _ep = new ErrorReport();

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        /// <returns>
        /// 0 - OK
        /// 10 - Update erfolgreich
        /// 11 - Setup erfolgreich
        /// 998 - Programm ist schon offen!
        /// -998005 - Name oder Version der Applikation fehlt
        /// 
        /// Fehlerhandling
        /// 
        /// 889 - Server Antwortet nicht.
        /// 900 - UpdateFehler(999) Update Failed
        /// 999 - Addin Called does not fit with reference->closing updater
        /// 
        /// 994005 - If Update is Erroring. App Will do a restore. with other Return
        /// 
        /// 993001 - UpdateFehler - SecurityException
        /// 993003 - UpdateFehler - Exception
        /// 993005 - UpdateFehler - GetFileInfo - Directory does not exists
        /// 993014 - UpdateFehler - App Download
        /// 993015 - UpdateFehler - App Unzip
        /// 993016 - UpdateFehler - Backup Error
        /// 
        /// 942001 - InputFehler - Nichts für Upadte vorhanden
        /// 
        /// 022001 - Datenbankfehler(Einstellung wird benutzt)
        /// 022003 - Datenbankfehler(...)
        /// 
        /// 3010 - Backup
        /// 
        /// GUID = MILATIA.WinApp.Updater.exe
        /// </returns>
        /// 
        /// args
        /// /value:wert
        /// 
        /// /nomessage - keine Fehlermeldungen aufpoppen lassen
        /// /noquestion - keine Rückfragen
        /// /app:- Name der Applikation die Updater gerade abeitet
        /// /version:- Version die die UPdater vorhanden hat, damit er diese mit der Server Version abgleichen kann
        /// /params:- gibt Updater als zu übergebenden Parameter die Konstante fürs Exportfile vom Programm;(<!--UpdateApp--> ... <!--UpdateApp-->)
        /// /guid:- übergebene GUID
        /// /path:- Pfad der Applikation update gerade macht
        /// /sprachid:-
        /// /pm:- Proxy mode
        /// /pam:- Proxy authentication mode
        /// /up:- use proxy Modus an oder aus
        /// /pa:- Proxy adresse
        /// /pun:- Proxy Username
        /// /pup:- Proxy Password
        /// /pd:- ProxyDomain
        /// /img:- image Adresse
        /// /appT:-
        /// /bgc:- Backgroundcolor
        /// /bggb:- Backgroundcolor for GroupBox
        /// /tm - TestMode enabled/disabled
        [VersionControl("2006-03-30", EDeveloper.PelveZo, EChanges.Changed,"Hinzufügen der Args")]
        [STAThread]
        static int Main(string[] args)
        {
            // Switches are matched case-insensitively anywhere in the argument, but the value is
            // cut off with Remove(0, n). A value is therefore read correctly only when the switch
            // begins the argument. Unknown arguments are ignored, and a repeated switch keeps its
            // last value.
            foreach (string arg in args)
            {
                if (arg.ToUpper() == "/nomessage".ToUpper()) _ArgApp.NoMessage = true;
                if (arg.ToUpper() == "/noquestion".ToUpper()) _ArgApp.NoQuestion = true;
                if (arg.IndexOf("/app:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.Name = arg.Remove(0,5);
                if (arg.IndexOf("/version:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.Version = arg.Remove(0,9);
                if (arg.IndexOf("/params:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.Param = arg.Remove(0,8);
                if (arg.IndexOf("/path:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.Path = arg.Remove(0,6);
                if (arg.IndexOf("/guid:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.GUID = arg.Remove(0,6);
                // A non-number or a value outside -32768..32767 throws before the exception
                // handler below is registered.
                if (arg.IndexOf("/sprachid:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.SprachID = Convert.ToInt16(arg.Remove(0, 10));
                if (arg.IndexOf("/pm:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.ProxyMode = (EProxyMode)Convert.ToInt32(arg.Remove(0, 4));
                if (arg.IndexOf("/pam:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.ProxyAuthMode = (EProxyAuthMode)Convert.ToInt32(arg.Remove(0, 5));
                if (arg.IndexOf("/up:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.useproxy = Convert.ToBoolean(arg.Remove(0, 4));
                if (arg.IndexOf("/pa:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.ProxyAdress = arg.Remove(0, 4);
                if (arg.IndexOf("/pun:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.ProxyUserName = arg.Remove(0, 5);
                if (arg.IndexOf("/pup:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.ProxyUserPassword = Rijndael.DecryptString(arg.Remove(0, 5));
                if (arg.IndexOf("/pd:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.ProxyDomain = arg.Remove(0, 4);
                if (arg.IndexOf("/img:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.ImagePfad = arg.Remove(0, 5);
                if (arg.IndexOf("/appT:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.AppText = arg.Remove(0, 6);
                if (arg.IndexOf("/bgc:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.BGColor = arg.Remove(0, 5);
                if (arg.IndexOf("/bggb:", StringComparison.CurrentCultureIgnoreCase) > -1) _ArgApp.BGColorGB = arg.Remove(0, 6);
                if (arg.ToUpper() == "/tm".ToUpper()) _ArgApp.TestMode = true;
            }


            // Name and version are required. Without either, the run ends with -998005 before any
            // window opens or any log is written.
            if (_ArgApp.Version == null || _ArgApp.Version.Length < 1 || _ArgApp.Name == null || _ArgApp.Name.Length < 1)  return (int)EUpdaterStatus.ErrorGeneral;

            // Any /up: switch turns configured proxy settings off in favour of the arguments.
            if (_ArgApp.useproxy != null) _ArgApp.UseConfig = false;
            else _ArgApp.UseConfig = true;

            // File names are appended directly to Path, so "C:\App" becomes "C:\App\". An empty
            // path stays empty.
            if (_ArgApp.Path.Length > 0 && _ArgApp.Path[_ArgApp.Path.Length - 1] != '\\') _ArgApp.Path += "\\";

            if (_ArgApp.Proxy == null) _ArgApp.Proxy=new Proxy();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Texts must be loaded before FormMain exists, because message boxes resolve their
            // text IDs through _languageManager.
            FormMain._languageManager = new LanguageDataSetLoader();
            FormMain._languageManager.LoadFromDataSet(null, LoadLanguage(), false);

            UnhandledExceptionManager.AddHandler(_ep.Emailto, _ep.ContactInfo, _ep.SendEmail,
              _ep.LogToFile, _ep.LogToEventLog,
              _ep.TakeSnapshot, _ep.DisplayDialog, _ep.EmailScreenshort,
              _ep.KillAppOnException, _ep.IgnoreDebug, _ep.Smtp, false);
            
            Application.Run(new FormMain());

            return FormMain._ReturnCode;
        }

        /// <summary>
        /// DataSet mit den Sprachkonstanten zu erstellen
        /// </summary>
        [VersionControl("2006-03-28",EDeveloper.PelveZo, EChanges.Added, "Added")]
        static public DataSet LoadLanguage()
        {

            // Reads Sprachen.xml and Texte.xml from the XML folder next to the executable. A
            // missing file leaves its table empty instead of failing.
            DataSet dataSet = new DataSet();
            try
            {
                System.Data.DataTable tableSprache = new System.Data.DataTable("sprachen");
                System.Data.DataTable tableTexte = new System.Data.DataTable("texte");

                XmlReaderSettings xmlSettings = new XmlReaderSettings();
                // DTDs are rejected and no resolver is set, so the files cannot pull in external
                // entities or other files.
                xmlSettings.DtdProcessing = DtdProcessing.Prohibit;
                xmlSettings.XmlResolver = null;

                if (File.Exists(Application.StartupPath + "\\XML\\Sprachen.xml"))
                    using (XmlReader reader = XmlReader.Create(Application.StartupPath + "\\XML\\Sprachen.xml", xmlSettings))
                        tableSprache.ReadXml(reader);
                if (File.Exists(Application.StartupPath + "\\XML\\Texte.xml"))
                    using (XmlReader reader = XmlReader.Create(Application.StartupPath + "\\XML\\Texte.xml", xmlSettings))
                        tableTexte.ReadXml(reader);

                // Both tables are added even when empty, so the DataSet always holds "sprachen"
                // and "texte".
                dataSet.Tables.Add(tableSprache);
                dataSet.Tables.Add(tableTexte);
            }
            catch (Exception e)
            {
                FormMain._UpdateTxt.WriteEntryToLogFile(_ArgApp.Path, (int)EUpdaterStatus.AllgemeinerFehler);
                dataSet = null;
                throw new ApplicationException(e.Message, e);
            }
            
            return dataSet;
        }
    }

    class ConvertExe
    {

    }
}
