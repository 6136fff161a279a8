/*
 * Backs up an application directory into a backup directory and restores it from there, logging
 * each stage and each failure through FormMain._UpdateTxt. SaveBackup empties or creates the
 * backup directory. It then copies the top-level files with CopyFileToDirectoy and walks each
 * subdirectory with TraverseFolderToCopyFiles. BackBackup runs the same two steps in the other
 * direction, overwriting files. Paths are built by string concatenation and by stripping a root's
 * full path from a file's full path, so the directory paths passed in are expected to end with a
 * backslash. Every SecurityException is logged as access denied and swallowed, while other
 * failures are logged and rethrown wrapped in ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using MILATIA;
using MILATIA.Cryptography;
using MILATIA.Windows.Updater;

namespace MILATIA.WinApp.Updater
{
    /// <summary>
    /// Holds no state; each method takes the application path, and that path selects the folder
    /// whose Update.txt and UpdateFull.txt receive the status codes.
    /// </summary>
    class Backup
    {
        [VersionControl("2006-03-28",EDeveloper.PelveZo, EChanges.Added, "Added")]
        public void DeleteFilesOfDirectory(string AppPath,DirectoryInfo dir)
        {
            // Only the files directly in dir are removed here; its subdirectories are handled by
            // DeleteDirectoryWithSubdirectoriesAndAllFiles.
            FileInfo[] FInfo = dir.GetFiles();
            for (int i = 0; i < FInfo.Length; ++i)
            {
                FileInfo del = FInfo[i];
                try
                {
                    // The read-only flag is cleared first because Delete refuses to remove a file
                    // marked read-only.
                    del.IsReadOnly = false;
                    del.Delete();
                }
                catch (System.Security.SecurityException)
                {
                    // An access-denied failure is logged and skipped, so the loop continues with
                    // the next file.
                    if (!Program._ArgApp.NoMessage) FormMain.m_me.ShowMessageBox(40, 35, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorDiskAccessDenied);
                }
                catch (Exception ex)
                {
                    if (!Program._ArgApp.NoMessage) MessageBox.Show("Exception\n\r DeleteFilesOfDirectory \n\r" + del.Name + "\n\r" + ex.Message);
                    FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorBackupFiles);
                    // Any other failure ends the loop, so files after this one stay in place, and
                    // the caller receives an ApplicationException wrapping the original.
                    throw new ApplicationException(ex.Message, ex);
                }
            }
            return;
        }

        [VersionControl("2006-03-30",EDeveloper.PelveZo, EChanges.Added, "Added")]
        public void DeleteDirectoryWithSubdirectoriesAndAllFiles(string AppPath, DirectoryInfo dir)
        {
            try
            {
                // Only the directory's own read-only flag is cleared; subtracting the flag is
                // valid because the check guarantees it is set.
                if ((dir.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    dir.Attributes -= FileAttributes.ReadOnly;
                // The recursive delete removes all nested files and folders in one call.
                dir.Delete(true);
            }
            catch (System.Security.SecurityException)
            {
                // Here too access denied is only logged, so SaveBackup carries on with the next
                // subdirectory.
                if (!Program._ArgApp.NoMessage) FormMain.m_me.ShowMessageBox(40, 35, MessageBoxButtons.OK, MessageBoxIcon.Error);
                FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorDiskAccessDenied);
            }
            catch (Exception ex)
            {
                if (!Program._ArgApp.NoMessage) MessageBox.Show("Exception\n\r DeleteDirectoryWithSubdirectoriesAndAllFiles \n\r" + dir.Name + "\n\r" + ex.Message);
                FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorBackupFiles);
                throw new ApplicationException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Copies files into direct and picks the target for each file. On restore (BackBackUp) the
        /// direct\_Backup\ prefix is stripped from the source path, e.g. direct C:\App\ and
        /// C:\App\_Backup\a.dll give C:\App\a.dll. A file under an _Update folder has
        /// direct\_Update\ stripped the same way, and any other file goes straight into direct by
        /// name. The first two cases overwrite and the last does not, which SaveBackup allows
        /// because it has just emptied the target. The whole loop sits in one try, so a failure
        /// ends it.
        /// </summary>
        [VersionControl("2006-03-30",EDeveloper.PelveZo, EChanges.Added, "Added")]
        public void CopyFileToDirectoy(string AppPath,FileInfo[] FInfo, DirectoryInfo direct, bool BackBackUp)
        {
            try
            {
                foreach (FileInfo file in FInfo)
                {
                    if (BackBackUp)
                    {
                        file.CopyTo(direct + file.FullName.Replace(new DirectoryInfo(direct + "_Backup\\").FullName, ""), true);
                    }
                    else if (file.FullName.IndexOf(Path.DirectorySeparatorChar + "_Update" + Path.DirectorySeparatorChar) > -1)
                    {
                        // The existing target's read-only flag is cleared first so that the
                        // overwriting copy is not refused.
                        DeakivReadOnly(direct + file.FullName.Replace(new DirectoryInfo(direct + "_Update\\").FullName, ""));
                        file.CopyTo(direct + file.FullName.Replace(new DirectoryInfo(direct + "_Update\\").FullName, ""), true);
                    }
                    else
                    {
                        DeakivReadOnly(direct + file.Name);
                        // Without the overwrite flag this throws IOException if the target already
                        // exists, and that is handled below.
                        file.CopyTo(direct + file.Name);
                    }
                }
            }
            catch (System.Security.SecurityException ex)
            {
                // Access denied is logged and swallowed; files after the failing one are not
                // copied and the method returns normally.
                if (!Program._ArgApp.NoMessage) MessageBox.Show("SecurityException\n\r" + ex.Message);
                FormMain.m_me.ShowMessageBox(40, 35, MessageBoxButtons.OK, MessageBoxIcon.Error);
                FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorDiskAccessDenied);

            }
            catch (IOException ex)
            {
                // An IOException ends the loop, so the remaining files are not copied, and it is
                // rethrown. Restore failures (BackBackUp) log -994005 and backup failures log
                // -993003.
                if (!Program._ArgApp.NoMessage) MessageBox.Show("IOException\n\r" + ex.Message);
                if (BackBackUp)
                    FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorBackBackupFiles);
                else
                    FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorBackupFiles);
                throw new ApplicationException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                if (!Program._ArgApp.NoMessage) MessageBox.Show("Exception\n\r" + ex.Message);
                if (BackBackUp)
                    FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorBackBackupFiles);
                else
                    FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorBackupFiles);
                throw new ApplicationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Clears only the read-only bit of an existing file and keeps its other attributes; a
        /// missing path is ignored, so copying to a new location needs no special case.
        /// </summary>
        private void DeakivReadOnly(string Filepath)
        {
            if (File.Exists(Filepath))
            {
                FileAttributes attributes = File.GetAttributes(Filepath);
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    attributes -= FileAttributes.ReadOnly;
                    File.SetAttributes(Filepath, attributes);
                }
            }
        }

        /// <summary>
        /// Copies one directory tree recursively. The path of direct relative to RemovePath is
        /// rebuilt under FromCopyPath as the source and under ToCopyPath as the target. Both
        /// callers pass the same root as FromCopyPath and RemovePath, so subdirectories found under
        /// the source keep giving correct relative paths. Example: RemovePath C:\App\ and direct
        /// C:\App\bin\de give bin\de, which is copied from C:\App\bin\de into ToCopyPath followed
        /// by bin\de.
        /// </summary>
        [VersionControl("2006-03-30",EDeveloper.PelveZo, EChanges.Added, "Added")]
        public void TraverseFolderToCopyFiles(string AppPath, string ToCopyPath, string FromCopyPath, DirectoryInfo direct, string RemovePath, bool BackBackUp)
        {
            // Remove extra '_Update' parts of PhysicalName.
            string IndexOFDiretory = direct.FullName;
            // Removing the root's full path leaves the relative part, e.g. C:\App\bin minus
            // C:\App\ gives bin; this relies on direct lying under RemovePath.
            IndexOFDiretory = IndexOFDiretory.Replace(new DirectoryInfo(RemovePath).FullName, "");
            if (!((IndexOFDiretory.IndexOf("\\") != -1) && (!(IndexOFDiretory.IndexOf("\\") > 1))))
                IndexOFDiretory.Insert(0, "\\");
            // Only copy a physical directory.
            if (direct.Name != "_Backup" && direct.Name != "_Update")
            {
                // Create physical directory to copy in if not exists.
                if (!Directory.Exists(ToCopyPath + "\\" + IndexOFDiretory))
                    Directory.CreateDirectory(ToCopyPath + "\\" + IndexOFDiretory);
                DirectoryInfo sourceDir = new DirectoryInfo(FromCopyPath + "\\" + IndexOFDiretory);
                FileInfo[] sourceFiles = sourceDir.GetFiles();
                // Proceed each file to copy
                foreach (FileInfo file in sourceFiles)
                {
                    try
                    {
                        // .zip files are left out of both backup and restore, and other files
                        // overwrite existing targets. The target joins ToCopyPath and the relative
                        // path with no separator, so ToCopyPath must end with a backslash.
                        if (file.Extension.ToLower() != ".zip")
                            file.CopyTo(ToCopyPath + IndexOFDiretory + "\\" + file.Name, true);
                    }
                    catch (System.Security.SecurityException ex)
                    {
                        // A file denied by security is logged and skipped, and copying goes on
                        // with the next file and with the subdirectories.
                        if (!Program._ArgApp.NoMessage) MessageBox.Show("SecurityException\n\r" + ex.Message);
                        if (!Program._ArgApp.NoMessage) FormMain.m_me.ShowMessageBox(40, 35, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorDiskAccessDenied);
                    }
                    catch (Exception ex)
                    {
                        if (!Program._ArgApp.NoMessage) MessageBox.Show("Exception\n\r" + ex.Message);
                        if (BackBackUp)
                            FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorBackBackupFiles);
                        else
                            FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorBackupFiles);
                        // Any other failure aborts the whole walk, including the recursive callers
                        // above this level, after logging the restore or backup error code.
                        throw new ApplicationException(ex.Message, ex);
                    }
                }
                // Iterate throug rest of directories to check for files.
                System.IO.DirectoryInfo[] sourceSubdirs = sourceDir.GetDirectories();
                // Proceed each directory.
                foreach (System.IO.DirectoryInfo subdir in sourceSubdirs)
                {
                    // Recursion.
                    TraverseFolderToCopyFiles(AppPath, ToCopyPath, FromCopyPath, subdir, RemovePath, BackBackUp);
                }
            }
        }

        /// <summary>
        /// Directory.CreateDirectory also creates missing parent folders and does nothing if the
        /// folder already exists.
        /// </summary>
        [VersionControl("2006-03-30",EDeveloper.PelveZo, EChanges.Added, "Added")]
        private void CreateBackUpDirectory(string AppPath, string BackupPath)
        {
            try
            {
                Directory.CreateDirectory(BackupPath);
            }
            catch (System.Security.SecurityException)
            {
                // Access denied is logged and swallowed; SaveBackup then goes on to the copy step
                // regardless.
                if (!Program._ArgApp.NoMessage) FormMain.m_me.ShowMessageBox(40, 35, MessageBoxButtons.OK, MessageBoxIcon.Error);
                FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorDiskAccessDenied);
            }
            catch (Exception ex)
            {
                if (!Program._ArgApp.NoMessage) MessageBox.Show("Exception\n\r CreateBackUpDirectory \n\r" + ex.Message);
                FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.ErrorBackupFiles);
                throw new ApplicationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Replaces the backup with a fresh copy of AppPath. The backup status is logged first. An
        /// existing backup folder is then emptied (top-level files, then each subdirectory tree),
        /// or a missing one is created. Finally the top-level files and each subdirectory are
        /// copied. Subdirectories named _Backup or _Update are skipped by
        /// TraverseFolderToCopyFiles, so a backup kept inside AppPath is not copied into itself.
        /// </summary>
        [VersionControl("2006-03-28",EDeveloper.PelveZo, EChanges.Added, "Added")]
        public void SaveBackup(string BackupPath, string AppPath, string UpdatePath)// no streams used
        {
            FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.BackupFiles);
            // Check for backup directory to exists.
            if (!Directory.Exists(BackupPath))
            {
                // Create Backup directory.
                CreateBackUpDirectory(AppPath, BackupPath);
            }
            else
            {
                // Delete existing backup.
                DirectoryInfo DelDir = new DirectoryInfo(BackupPath);
                DeleteFilesOfDirectory(AppPath, DelDir);
                // The backup folder itself is kept and only its contents go, so the path stays
                // valid for the copy below.
                DirectoryInfo[] subdirs = DelDir.GetDirectories();
                foreach (DirectoryInfo subdir in subdirs)
                {
                    DeleteDirectoryWithSubdirectoriesAndAllFiles(AppPath, subdir);
                }
            }

            // Copy current application to destination.

            DirectoryInfo in_out_direct = new DirectoryInfo(AppPath);
            DirectoryInfo dest_direct = new DirectoryInfo(BackupPath);

            // Top-level files are copied without overwrite, which relies on the backup folder
            // being empty at this point.
            CopyFileToDirectoy(AppPath, in_out_direct.GetFiles(), dest_direct, false);

            DirectoryInfo[] allsubdirs = in_out_direct.GetDirectories();
            foreach (DirectoryInfo subdir in allsubdirs)
            {
                // AppPath serves as both the source and the root for relative paths, and
                // BackupPath is the target, so C:\App\bin ends up as BackupPath followed by bin.
                TraverseFolderToCopyFiles(AppPath, BackupPath, AppPath, subdir, AppPath, false);
            }
        }

        /// <summary>
        /// Restores AppPath from BackupPath by overwriting files with their backed-up versions.
        /// Nothing is deleted first, so files in AppPath that have no copy in the backup are left
        /// untouched.
        /// </summary>
        [VersionControl("2006-03-30",EDeveloper.PelveZo, EChanges.Added, "Added")]
        public void BackBackup(string UpdatePath, string AppPath, string BackupPath)
        {
            FormMain._UpdateTxt.WriteEntryToLogFile(AppPath, (int)EUpdaterStatus.BackBackupFiles);
            DirectoryInfo in_dir = new DirectoryInfo(BackupPath);
            DirectoryInfo out_dir = new DirectoryInfo(AppPath);

            // Copy the new versions in the corresponding folder.
            CopyFileToDirectoy(AppPath, in_dir.GetFiles(), out_dir, true);


            // Each backup subdirectory is walked with BackupPath as both source and root and
            // AppPath as target, mirroring the paths SaveBackup used.
            DirectoryInfo[] allsubdirs = in_dir.GetDirectories();
			
            foreach (DirectoryInfo subdir in allsubdirs)
            {
                TraverseFolderToCopyFiles(AppPath, AppPath, BackupPath, subdir, BackupPath, true);
            }
        }
    }
}
