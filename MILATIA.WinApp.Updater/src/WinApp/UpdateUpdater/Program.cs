using System;
using MILATIA.Windows.Updater;

namespace MILATIA.WinApp.UpdateUpdater
{
    /// <summary>
    /// Started by Updater.ExecuteUpdateUpdater: copies the files that the updater downloaded into its
    /// _Update folder over the updater and returns the EUpdaterStatus of that copy as exit code.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main()
        {
            return (int)new Highlander().UpdateUpdater();
        }
    }
}
