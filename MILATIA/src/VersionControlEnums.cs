namespace MILATIA
{
    /// <summary>
    /// Who made a change noted by <see cref="VersionControlAttribute"/>.
    /// </summary>
    public enum EDeveloper
    {
        AR, AnyEnSa, BENR, Bjoern, DO, Dennis, ElveLio, GT, KP, MILATIA, MelveTec, Pelrodex_Renlarel,
        PelveZo, RenéSchiller, René_Rheaume, René_Rhéaume, StohlerT, Widmann, fs, ms
    }

    /// <summary>
    /// Kind of a change noted by <see cref="VersionControlAttribute"/>.
    /// </summary>
    public enum EChanges
    {
        Added, AddedAndChanged, BUGFIXING, Change, Changed, EnhancedCapability, Erweitert, Interface, MethodAdd,
        Modified, OPTIMIZE, Optimization, Performance, Update, add, angepasst, chg, geändert, hinzugefügt, neu, Änderung
    }
}
