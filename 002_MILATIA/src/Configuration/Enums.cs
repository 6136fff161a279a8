namespace MILATIA.Configuration {
    /// <summary>
    /// Not a flags enum: Read | Write gives 1, which is Read, not ReadWrite.
    /// </summary>
    public enum EConfigMode {
        Write = 0,
        Read = 1,
        ReadWrite = 2
    }

    public enum EConfigType {
        Text = 0,
        Zahl = 1,
        Farbe = 2
    }
}
