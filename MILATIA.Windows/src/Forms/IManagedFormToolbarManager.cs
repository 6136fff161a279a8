namespace MILATIA.Windows.Forms
{
    /// <summary>
    /// Representiert ein Formular, welches eine Toolbar besitzt.
    /// </summary>
    public interface IManagedFormToolbarManager
    {
        /// <summary>
        /// ToolBar Manager. Dient zum Bearbeiten der Toolbar, evtl. der Style.
        /// </summary>
        MILATIA.Windows.Windows.Forms.InfragisticsControls.ManagedUltraToolbarsManager ToolBarManager { get; }
    }
}
