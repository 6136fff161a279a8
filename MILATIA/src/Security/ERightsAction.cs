/*
 * Declares the rights actions and a delegate that receives one of them.
 */
namespace MILATIA.Security {
    /// <summary>
    /// The aliases below share values with the first eight names, so Enable equals Enabled and
    /// ToString on 1 may return any name with that value; compare values, not names.
    /// </summary>
    public enum ERightsAction {
        Default = -1,
        None = 0,
        Enabled = 1,
        Disabled = 2,
        Visible = 3,
        Invisible = 4,
        ReadOnly = 5,
        Writeable = 6,
        // The names the managed controls use for the same actions.
        Undefined = -1, UNDEFINED = -1, undefined = -1, Unknown = -1, Standard = -1, ConfigSetting = -1,
        Enable = 1, ENABLE = 1, enable = 1, Aktiv = 1, SetNormal = 1, NoPermission_Enable = 1,
        Disable = 2, DISABLE = 2, disable = 2, InAktiv = 2, SetDisable = 2, NoPermission_Disable = 2,
        Show = 3, VISIBLE = 3, visible = 3, Sichtbar = 3, SetVisible = 3, NoPermission_Visible = 3,
        Hidden = 4, Hide = 4, INVIS = 4, UnVisible = 4, unvisible = 4, Unsichtbar = 4, SetInVisible = 4, NoPermission_Invisible = 4
    }

    public delegate void RightsActionDelegate(ERightsAction action);
}
