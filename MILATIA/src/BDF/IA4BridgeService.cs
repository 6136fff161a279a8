/*
 * Declares a price import interface with start, abort and running checks, and a progress event.
 * The event reports the current import step and an integer progress value, and the flag enum
 * selects the price format.
 */
using System;

namespace MILATIA.BDF
{
    public interface ITecselPreisimport
    {
        event PIProgressDelegate PreisImportProgress;

        bool StartImport(Preisformat flags, string src);
        void AbortImport();
        bool IsRunning();
    }

    public delegate void PIProgressDelegate(TecselImportSchritt impSchritt, int progress);

    /// <summary>
    /// The steps run from opening files through processing, with separate values for waiting on an
    /// abort, abort and end.
    /// </summary>
    public enum TecselImportSchritt
    {
        _Kein = 0,
        DateienOeffnen = 1,
        DatenVerarbeiten = 2,

        WartenAufAbbruch = 98,
        Abbruch = 99,
        Ende = 100
    }

    [Flags]
    public enum Preisformat
    {
        AutoDetect_EArt_HArtNr = 16,
        /// <summary>
        /// Its value is 0, so it is not a bit of its own; it is chosen when the HArtNr bit is
        /// absent.
        /// </summary>
        EArtNr = 0,
        HArtNr = 1,
        STGPreise = 2,
        SA201 = 4096
    }
}
