namespace MILATIA.Security {
    /// <summary>
    /// Default is -1 and None is 0, so a default ERightsAction is None, not Default.
    /// </summary>
    public enum ERightsAction {
        Default = -1,
        None = 0,
        Enabled = 1,
        Disabled = 2,
        Visible = 3,
        Invisible = 4,
        ReadOnly = 5,
        Writeable = 6
    }

    public delegate void RightsActionDelegate(ERightsAction action);
}
