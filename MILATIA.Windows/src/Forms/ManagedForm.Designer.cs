namespace MILATIA.Windows.Forms
{
    partial class ManagedForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._tManager = new MILATIA.Windows.Windows.Forms.InfragisticsControls.ManagedUltraToolbarsManager(this.components);
            this._ManagedForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ManagedForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ManagedForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ManagedForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this._tManager)).BeginInit();
            this.SuspendLayout();
            // 
            // _tManager
            // 
            this._tManager.DesignerFlags = 1;
            this._tManager.DockWithinContainer = this;
            // 
            // _ManagedForm_Toolbars_Dock_Area_Left
            // 
            this._ManagedForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManagedForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._ManagedForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ManagedForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManagedForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._ManagedForm_Toolbars_Dock_Area_Left.Name = "_ManagedForm_Toolbars_Dock_Area_Left";
            this._ManagedForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 266);
            this._ManagedForm_Toolbars_Dock_Area_Left.ToolbarsManager = this._tManager;
            // 
            // _ManagedForm_Toolbars_Dock_Area_Right
            // 
            this._ManagedForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManagedForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._ManagedForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ManagedForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManagedForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(292, 0);
            this._ManagedForm_Toolbars_Dock_Area_Right.Name = "_ManagedForm_Toolbars_Dock_Area_Right";
            this._ManagedForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 266);
            this._ManagedForm_Toolbars_Dock_Area_Right.ToolbarsManager = this._tManager;
            // 
            // _ManagedForm_Toolbars_Dock_Area_Top
            // 
            this._ManagedForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManagedForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._ManagedForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ManagedForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManagedForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ManagedForm_Toolbars_Dock_Area_Top.Name = "_ManagedForm_Toolbars_Dock_Area_Top";
            this._ManagedForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(292, 0);
            this._ManagedForm_Toolbars_Dock_Area_Top.ToolbarsManager = this._tManager;
            // 
            // _ManagedForm_Toolbars_Dock_Area_Bottom
            // 
            this._ManagedForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ManagedForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._ManagedForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ManagedForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ManagedForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 266);
            this._ManagedForm_Toolbars_Dock_Area_Bottom.Name = "_ManagedForm_Toolbars_Dock_Area_Bottom";
            this._ManagedForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(292, 0);
            this._ManagedForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this._tManager;
            // 
            // ManagedForm
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this._ManagedForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ManagedForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ManagedForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ManagedForm_Toolbars_Dock_Area_Bottom);
            this.Name = "ManagedForm";
            this.Load += new System.EventHandler(this.ManagedForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this._tManager)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ManagedForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ManagedForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ManagedForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ManagedForm_Toolbars_Dock_Area_Bottom;
    }
}
