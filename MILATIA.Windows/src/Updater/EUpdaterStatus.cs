/*
 * Defines numeric status codes for an application updater: small values for idle and result
 * states, four-digit codes for the stages of an update run grouped by thousands (checks, download
 * and verification, file replacement, conversion step, closing), and large negative codes for
 * failures.
 */
namespace MILATIA.Windows.Updater
{
    public enum EUpdaterStatus
    {
        /// <summary>
        /// This value is negative like the error codes but names a state, so a value below zero
        /// does not by itself mean a failure.
        /// </summary>
        UpdateUpdater = -1,
        Idle = 0,
        OK = 1,

        /// <summary>
        /// The thousands digit gives the phase, so codes inside one phase sort in the order they
        /// are listed.
        /// </summary>
        Started = 1000,
        VersionCheck = 1010,
        NecessitiesUpdate = 1021,
        OptionalUpdate = 1022,
        NoUpdate = 1023,
        UpdateAvailable = 1024,

        CreateFileList = 2005,
        FillGrid = 2006,
        ClearGrid = 2007,
        GettingDownload = 2010,
        CreateJob = 20100,
        CheckingDiskSpace = 2015,
        DownloadingFiles = 2020,
        CheckingMD5 = 2040,
        CreateBadFileList = 2050,

        UnzipFiles = 3005,
        BackupFiles = 3010,
        UpdateFiles = 3020,
        BackBackupFiles = 3030,

        LookForConvertExe = 4010,
        RunConvertExe = 4020,
        CopyUdaterUpdate = 4030,

        EndStatusProcessingUpdate = 5000,
        Closing = 5010,

        /// <summary>
        /// The 9000 range records that an offered update was not carried out, which is kept apart
        /// from the negative error codes.
        /// </summary>
        NecessitiesUpdateNotPerformed = 9010,
        OptionalUpdateNotPerformed = 9020,

        // Fehler im Programm
        
        ErrorWrongAppPathInConfig = -990001,
        ErrorNoAppConfigFound = -990002,
        ErrorNoAppOnUpdateServer = -991001,
        ErrorNoVersionOnUpdateServer = -991002,
        ErrorNoServiceOnUpdateServer = -991003,

        ErrorCreateJob = -992000,
        ErrorGettingDownload = -992001,
        ErrorDownloadingFiles = -992002,
        ErrorCheckMD5Sum = -992003,
        ErrorCreateFileList = -992004,
        ErrorCreateBadFileList = -992005,
        ErrorFillGrid = -992006,

        ErrorDiskAccessDenied = -993001,
        ErrorNotEnoughDiscSpace = -993002,
        ErrorCheckingDiskSpace = -992015,
        ErrorBackupFiles = -993003,
        ErrorUnzipFiles = -993005,

        ErrorAccessDeniedUpdateFiles = -994001,
        ErrorUpdatingFiles = -994002,
        ErrorBackBackupFiles = -994005,

        ErrorRunConvertExe = -995001,

        ErrorExceptionFileWatcher_Changed = -998000,

        ErrorGetAppNameMilatiaUpdater = -998001,
        ErrorWriteProxySettings = -998002,
        ErrorInitUpdateTxtWatcher = -998003,
        ErrorProcessMilatiaUpdater = -998004,
        ErrorGeneral = -998005,
        ErrorGettingMilatiaUpdaterStatus = -998006,
        ErrorFindAppInConfigFile = -998007,
        ErrorWriteConfigFile = -998008,

        ErrorCopyMilatiaUpdaterUpdate = -998009,

        FalscherProxy = -999999,

        AllgemeinerFehler = -991111

    }
}
