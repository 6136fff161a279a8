/*
 * Starts the external updater program for the running application and reports the result as an
 * EUpdaterStatus. Check first calls InitValues, then reads the updater's file and config names and
 * sets up the file watcher through the base Updater; only if those succeed does it turn the
 * ProgramInfo into a command line and launch the process. The started process is kept in
 * _ProcessUpdater with an Exited handler, so ProcessUpdaterExited runs when the updater ends.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using MILATIA.Base.Helper;
using MILATIA.Cryptography;
using MILATIA.Net;

namespace MILATIA.Windows.Updater
{
    public class Highlander : Updater
    {
        public override EUpdaterStatus Check(ProgramInfo programInfo)
        {
            LogHelper.Add("Check Updater");
            // InitValues runs before UpdaterFileName and UpdaterConfigFile are read; a null from
            // either ends Check before any process is started.
            InitValues();
            string name = this.UpdaterFileName;
            string config = this.UpdaterConfigFile;

            if (name == null || config == null)
            {
                return (EUpdaterStatus.ErrorGetAppNameMilatiaUpdater);
            }

            if (!this.FileWatcherInit())
                return (EUpdaterStatus.ErrorInitUpdateTxtWatcher);

            try
            {
                LogHelper.Add("Begin Arguments Updater");
                // Each value argument is wrapped in double quotes so paths and texts with spaces
                // stay one argument; for example Version 1.2 becomes "/version:1.2". A null
                // property formats as empty text, giving e.g. "/params:" never, but "/img:" when
                // ImagePfad is empty.
                List<string> arguments = new List<string>();
                arguments.Add(string.Format("\"/guid:{0}\"", programInfo.Guid));
                arguments.Add(string.Format("\"/version:{0}\"", programInfo.Version));
                arguments.Add(string.Format("\"/app:{0}\"", programInfo.FileName));
                arguments.Add(string.Format("\"/path:{0}\"", programInfo.ApplicationPath));
                arguments.Add(string.Format("\"/sprachid:{0}\"", programInfo.SprachNr));
                arguments.Add(string.Format("\"/img:{0}\"", programInfo.ImagePfad));
                arguments.Add(string.Format("\"/bgc:{0}\"", programInfo.BGColor));
                arguments.Add(string.Format("\"/bggb:{0}\"", programInfo.BGColorGB));

                if ((programInfo.StartArguments != null) && (programInfo.StartArguments.Length > 0))
                    arguments.Add(string.Format("\"/params:{0}\"", programInfo.StartArguments));

                if (programInfo.NoMessage)
                    arguments.Add(string.Format("/nomessage"));

                if (programInfo.NoQuestion)
                    arguments.Add(string.Format("/noquestion"));

                // The marker file is looked up relative to the current working directory; when it
                // exists the updater gets the bare /tm flag.
                if (File.Exists("updatertestmode"))//Testmodus für Updater
                    arguments.Add(string.Format("/tm"));

                // /up is always passed, as True or False; the proxy details below follow only when
                // it is True, with the mode enums passed as their int values and /pa only in
                // ProxyServer mode.
                bool useProxy = (programInfo.Proxy != null) && programInfo.Proxy.UseProxy;
                arguments.Add(string.Format("\"/up:{0}\"", useProxy));

                if (useProxy)
                {
                    arguments.Add(string.Format("\"/pm:{0}\"", (int)programInfo.Proxy.ProxyMode));
                    if (programInfo.Proxy.ProxyMode == EProxyMode.ProxyServer)
                        arguments.Add(string.Format("\"/pa:{0}\"", programInfo.Proxy.ProxyAdress));
                    arguments.Add(string.Format("\"/pam:{0}\"", (int)programInfo.Proxy.ProxyAuthMode));
                    if (programInfo.Proxy.ProxyAuthMode == EProxyAuthMode.Manuell)
                    {
                        arguments.Add(string.Format("\"/pun:{0}\"", programInfo.Proxy.ProxyUserName));
                        // Manual authentication passes the user name, the password as returned by
                        // Rijndael.EncryptString, and the domain only if it is non-empty.
                        arguments.Add(string.Format("\"/pup:{0}\"", Rijndael.EncryptString(programInfo.Proxy.ProxyUserPassword)));
                        if ((programInfo.Proxy.ProxyDomain != null) && (programInfo.Proxy.ProxyDomain.Length > 0))
                            arguments.Add(string.Format("\"/pd:{0}\"", programInfo.Proxy.ProxyDomain));
                    }
                }
                LogHelper.Add("End Arguments Updater");

                _ProcessUpdater = new Process();
                _ProcessUpdater.StartInfo = new ProcessStartInfo();
                _ProcessUpdater.StartInfo.FileName = name;
                _ProcessUpdater.StartInfo.Arguments = string.Join(" ", arguments.ToArray());
                // On Windows major version 6 and later the runas verb asks the shell to start the
                // updater elevated.
                if (Environment.OSVersion.Version.Major >= 6)//Vista, Win7 brauchen Admin Rechte zum schreiben
                {
                    LogHelper.Add(" _ProcessUpdater.StartInfo.Verb = runas");
                    _ProcessUpdater.StartInfo.Verb = "runas";
                }
                LogHelper.Add(" _ProcessUpdater.Start();");
                _ProcessUpdater.Start();
                if (_ProcessUpdater != null)
                {
                    _ProcessUpdater.Exited += new EventHandler(ProcessUpdaterExited);
                    _ProcessUpdater.EnableRaisingEvents = true;
                    // Waits at most one second for an early exit, then for the updater's message
                    // loop to become idle, so Check returns only once the updater is up or gone.
                    _ProcessUpdater.WaitForExit(1000);
                    try
                    {
                        _ProcessUpdater.WaitForInputIdle();
                    }
                    catch (InvalidOperationException)
                    {
                        // The updater has already exited or has no graphical message loop.
                    }
                }
                else
                {
                    return (EUpdaterStatus.ErrorProcessMilatiaUpdater);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the arguments or starting the process is reported
                // through OnErrorRaised and returned as ErrorProcessMilatiaUpdater.
                OnErrorRaised(new UpdaterError(MethodBase.GetCurrentMethod().Name, ex));
                return (EUpdaterStatus.ErrorProcessMilatiaUpdater);
            }
            return (EUpdaterStatus.OK);
        }
    }
}
