namespace MILATIA.Net.NetworkInformation {
    /// <summary>
    /// NotConnected is 0, so an unset status reads as not connected.
    /// </summary>
    public enum EManagedPingStatus {
        NotConnected = 0,
        Fast = 1,
        Medium = 2,
        Slow = 3
    }
}
