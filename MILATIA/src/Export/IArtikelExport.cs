/*
 * Describes an article export contract: an interface that starts an export for a format, a
 * destination path and a list of integer ids, then aborts or polls it, and reports steps through
 * its progress event. A step enum, a progress delegate and a flags enum of formats support it.
 */
using System;

namespace MILATIA.Export {
    public enum EArtExportSchritt {
        _Kein = 0,
        ExportVorbereiten = 1,
        ExportVorbereitet = 2,
        NeuenEinspeiserExportieren = 10,
        EinspeiserWirdExportiert = 12,
        EinspeiserWurdeExportiert = 15,
        WartenAufAbbruch = 98,
        Abbruch = 99,
        Ende = 100
    }

    /// <summary>
    /// Each format is a single bit, so formats combine; ARUA01 | SA201 gives 5.
    /// </summary>
    [Flags]
    public enum EArtikelExportFormat {
        ARUA01 = 1,
        ArtikelListe = 2,
        SA201 = 4
    }

    public interface IArtikelExport {
        event PIExportProgressDelegate ArtikelExportProgress;
        bool StartExport(EArtikelExportFormat format, string destPath, MILATIA.Base.Collections.ManagedBindingList<int> listEinspnr);
        MILATIA.Base.Collections.ManagedBindingList<object> GetAllEinsp();
        void AbortExport();
        bool IsRunning();
        EArtikelExportFormat GetSupportedFormats();
        MILATIA.Base.Collections.ManagedBindingList<EArtikelExportFormat> GetListOfSupportedFormats();
    }

    public delegate void PIExportProgressDelegate(EArtExportSchritt expSchritt, ArtExportProgressInfo progressInfo);
}
