/*
 * Writes an updater status code to two files in the application folder. Update.txt is truncated on
 * every call, so it holds only the latest code, while UpdateFull.txt is appended to and keeps the
 * history. Before writing, it waits while any process named MILATIA.WinApp.Updater lists
 * Update.txt among its loaded modules.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using MILATIA.Windows.Updater;

namespace MILATIA.WinApp.Updater
{
    [VersionControl("2006-03-28",EDeveloper.PelveZo, EChanges.Added, "Added")]
    public class Update_txt
    {
        [VersionControl("2006-03-28",EDeveloper.PelveZo, EChanges.Added, "Added")]
        public void WriteEntryToLogFile(string AppPath, int status)
        {
            Cursor.Current = Cursors.WaitCursor;

            bool blUpdateTXTUsed = false;

            try
            {
                if (AppPath[AppPath.Length - 1] != '\\') AppPath += "\\";
                // Loops without a delay until no matching process reports the file as one of its
                // modules.
                do
                {
                    blUpdateTXTUsed = false;
                    Process[] AllProcesses = Process.GetProcessesByName("MILATIA.WinApp.Updater");
                    foreach (Process p in AllProcesses)
                    {
                        foreach (ProcessModule m in p.Modules)
                        {
                            if (m.FileName == AppPath + "Update.txt")
                                blUpdateTXTUsed = true;
                        }
                    }
                } while (blUpdateTXTUsed);


                FileStream fileStream = null;
                //Check first to see if the file exists.
                if (File.Exists(AppPath + "Update.txt"))
                    fileStream = new FileStream(AppPath + "Update.txt", FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite);

                //Else if the file did not exist already, then we create one from scratch.
                if (!File.Exists(AppPath + "Update.txt"))
                    fileStream = new FileStream(AppPath + "Update.txt", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

                StreamWriter streamWriter = new StreamWriter(fileStream);

                // A status of 0 writes nothing, which leaves Update.txt empty after the truncate.
                if (status != 0)
                {
                    streamWriter.WriteLine(string.Format("{0}", status));
                }

                streamWriter.Flush();
                streamWriter.Close();

                fileStream = new FileStream(AppPath + "UpdateFull.txt", FileMode.Append, FileAccess.Write);
                streamWriter = new StreamWriter(fileStream);

                if (status != 0)
                {
                    streamWriter.WriteLine(string.Format("{0}", status));
                }

                streamWriter.Flush();
                streamWriter.Close();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                // On failure the general error code is logged once, and the guard stops a failing
                // write of that code from recursing again. For example, an empty AppPath makes the
                // index check above throw; the nested call throws too, and both rethrow.
                if (status != (int)EUpdaterStatus.AllgemeinerFehler) FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.AllgemeinerFehler);
                throw new ApplicationException(e.Message, e);
            }
        }
    }
}
