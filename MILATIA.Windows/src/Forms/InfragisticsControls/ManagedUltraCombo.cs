/*
 * Extends the Infragistics combo so that it takes part in a shared rights, language and style
 * scheme, and so that its common state changes can be called from worker threads. Outside the
 * designer, the ControlManager attribute on OnCreateControl hands the control to its managers,
 * which later call back RightsChanged and StyleChanged. A rights check resolves to an
 * ERightsAction that flips Enabled or Visible. Those properties, like Text, DataSource and the
 * row, cell and expand helpers, first test InvokeRequired, so the actual change runs on the thread
 * that owns the control's handle.
 */
using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using System.Collections.Generic;
using MILATIA.Design;
using MILATIA.Globalization;
using MILATIA.Base;
using MILATIA.Base.Helper;

namespace MILATIA.Windows.Forms.InfragisticsControls
{
    /// <summary>
    /// Klasse für ein Steuerelement mit Rightmanagement, Multi-Language und Multi-Style
    /// </summary>
    public class ManagedUltraCombo : Infragistics.Win.UltraWinGrid.UltraCombo, IManagedControl
    {
        /// <summary>
        /// Starts with an empty, non-null rights list, so RightsChanged can pass it to the rights
        /// manager before any ids are added; the designer fills it through the Content-serialized
        /// NeededRights property.
        /// </summary>
        public ManagedUltraCombo()
        {
            _NeededRights = new List<int>();
        }

        #region Aggregation

        #region aggregated variables

        /// <summary>
        /// Text id for the language manager; the TextID setter keeps it at -1 or above, and it
        /// defaults to 0.
        /// </summary>
        protected int _tID;
        protected MILATIA.Globalization.LanguageManager _lManager;
        /// <summary>
        /// Must be assigned before RightsChanged runs, because RightsChanged dereferences it
        /// without a null check.
        /// </summary>
        protected MILATIA.Security.RightsManager _rManager;
        protected MILATIA.Design.StyleManager _sManager;

        /// <summary>
        /// Rights ids handed as a whole to RightsManager.HaveRights; the single result decides
        /// between the okay and failed actions.
        /// </summary>
        protected List<int> _NeededRights;
        /// <summary>
        /// None here does not mean "do nothing": RightsChanged treats it as "use the rights
        /// manager's default action".
        /// </summary>
        protected MILATIA.Security.ERightsAction _RightsOkayAction = MILATIA.Security.ERightsAction.None;
        protected MILATIA.Security.ERightsAction _RightsFailedAction = MILATIA.Security.ERightsAction.None;

        #endregion

        #region create

        /// <summary>
        /// Runs once the control is created, attaches the managers at runtime and then installs the
        /// draw filter.
        /// </summary>
        [VersionControl("2006-06-06", EDeveloper.Dennis, EChanges.Optimization, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // In the designer, neither the managers nor the draw filter are attached, so designing
            // a form never touches the managers.
            if (this.DesignMode)
                return;

            // GetCurrentMethod returns this override itself, so the attribute read here is the one
            // declared on it with all three managers switched on; only the first match is used,
            // and if none is found nothing is attached.
            ControlManagerAttribute[] AttCreator = (ControlManagerAttribute[])System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
            if (AttCreator.Length > 0)
                AttCreator[0].OnCreateOwnerControl(this);

            base.DrawFilter = new NoFocusRect(); //Es wird kein punktierter Rahmen beim Focus angezeigt
        }

        #endregion

        #region Rights

        /// <summary>
        /// Rechte Manager
        /// </summary>
        [DefaultValue(null)]
        public MILATIA.Security.RightsManager RightsManager
        {
            get { return _rManager; }
            set { _rManager = value; }
        }

        /// <summary>
        /// Content serialization makes the designer write code that adds each id to the existing
        /// list instead of assigning a new list; the setter still accepts a replacement list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<int> NeededRights
        {
            get { return _NeededRights; }
            set { _NeededRights = value; }
        }

        [DefaultValue(MILATIA.Security.ERightsAction.None)]
        public MILATIA.Security.ERightsAction RightsFailedAction
        {
            get { return _RightsFailedAction; }
            set { _RightsFailedAction = value; }
        }

        [DefaultValue(MILATIA.Security.ERightsAction.None)]
        public MILATIA.Security.ERightsAction RightsOkayAction
        {
            get { return _RightsOkayAction; }
            set { _RightsOkayAction = value; }
        }

        /// <summary>
        /// Asks the rights manager whether the needed rights are held and applies the matching
        /// action, falling back to the manager's default when the control's own action is None.
        /// Example: RightsFailedAction None and a manager default of Hide hide the combo when the
        /// check fails, while RightsFailedAction Disable on the control only disables it. Requires
        /// RightsManager to be set.
        /// </summary>
        public void RightsChanged()
        {
            if (_rManager.HaveRights(_NeededRights))
                RightsAction = _RightsOkayAction == MILATIA.Security.ERightsAction.None ? _rManager.RightsOkayAction : _RightsOkayAction;
            else
                RightsAction = _RightsFailedAction == MILATIA.Security.ERightsAction.None ? _rManager.RightsFailedAction : _RightsFailedAction;
        }

        /// <summary>
        /// Write-only: the action is applied at once and not stored, so the current state can only
        /// be read back from Enabled or Visible.
        /// </summary>
        public MILATIA.Security.ERightsAction RightsAction
        {
            set
            {
                switch (value)
                {
                    // Enable/Disable and Show/Hide act on separate properties, so disabling leaves
                    // visibility as it is and hiding leaves Enabled as it is.
                    case MILATIA.Security.ERightsAction.Enable:
                        // Goes through this class's own Enabled, so a rights change raised on a
                        // worker thread is marshalled to the UI thread.
                        this.Enabled = true;
                        break;
                    case MILATIA.Security.ERightsAction.Disable:
                        this.Enabled = false;
                        break;
                    case MILATIA.Security.ERightsAction.Show:
                        this.Visible = true;
                        break;
                    case MILATIA.Security.ERightsAction.Hide:
                        this.Visible = false;
                        break;
                    // None, and any value not listed above, leaves the control unchanged.
                    default:
                        break;
                }
            }
        }

        #endregion

        #region Multi-Language

        /// <summary>
        /// Sprach Manager
        /// </summary>
        [DefaultValue(null)]
        public MILATIA.Globalization.LanguageManager LanguageManager
        {
            get { return _lManager; }
            set { _lManager = value; }
        }

        /// <summary>
        /// Sprach ID
        /// </summary>
        [VersionControl("2006-03-23", EDeveloper.Dennis, EChanges.Optimization, "Es darf keine kleinere TextID als -1 geben")]
        [DefaultValue(0)]
        public int TextID
        {
            get { return _tID; }
            set
            {
                // Values below -1 are clamped: -5 is stored as -1, while -1, 0 and higher are
                // stored as given. This setter only stores the id and does not fetch a text.
                if (value < -1)
                {
                    _tID = -1;
                    return;
                }
                _tID = value;
            }
        }

        /// <summary>
        /// ändert den angezeigten Text auf Wert der gültigen Sprache
        /// </summary>
        /// <param name="Language"></param>
        public void LanguageChanged(Language Language)
        {
        }

        #endregion

        #region Multi-Style

        /// <summary>
        /// Stil Manager
        /// </summary>
        [DefaultValue(null)]
        public StyleManager StyleManager
        {
            get { return _sManager; }
            set { _sManager = value; }
        }

        #endregion

        #endregion

        #region Thread-safe

        //Ref: http://www.codeproject.com/csharp/threadsafectrls1.asp
        //Ref: http://blogs.msdn.com/chrhart/archive/2005/04/01/403361.aspx

        //Text
        public override string Text
        {
            // Reads go straight to the base; writes go through InvokeText so they can come from
            // any thread.
            get { return base.Text; }
            set { InvokeText(value); }
        }
        protected virtual void InvokeText(string text)
        {
            // Off the owning thread, Invoke re-enters this same method on the UI thread, where
            // InvokeRequired is false and the base setter runs; Invoke blocks the caller until
            // that finishes.
            if (this.InvokeRequired)
                this.Invoke(new NormStringDelegate(InvokeText), new object[] { text });
            else
                base.Text = text;
        }
        //Visible
        public bool Visible
        {
            // Same marshalling as Text; reads are not marshalled and return base.Visible directly.
            get { return base.Visible; }
            set { InvokeVisible(value); }
        }
        protected virtual void InvokeVisible(bool visible)
        {
            if (this.InvokeRequired)
                this.Invoke(new NormGenericDelegate<bool>(InvokeVisible), new object[] { visible });
            else
                base.Visible = visible;
        }
        //Enabled
        public bool Enabled
        {
            // Same marshalling as Visible; RightsAction relies on it for Enable and Disable.
            get { return base.Enabled; }
            set { InvokeEnabled(value); }
        }
        protected virtual void InvokeEnabled(bool enabled)
        {
            if (this.InvokeRequired)
                this.Invoke(new NormGenericDelegate<bool>(InvokeEnabled), new object[] { enabled });
            else
                base.Enabled = enabled;
        }

        /// <summary>
        ///  Exceptionsichere Behandlung des Dispose über Invoke
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The delegate is bound to base.Dispose, which C# calls non-virtually, so the
            // marshalled call runs the base disposal directly instead of coming back into this
            // override.
            if (this.InvokeRequired)
                this.Invoke(new NormGenericDelegate<bool>(base.Dispose), new object[] { disposing });
            else
                base.Dispose(disposing);
        }

        /// <summary>
        /// Thread-safe Refresh
        /// </summary>
        public virtual void InvokeRefresh()
        {
            // From another thread, the call is re-posted to the UI thread and the caller waits
            // until the base Refresh has redrawn the control.
            if (this.InvokeRequired)
                this.Invoke(new NormDelegate(InvokeRefresh));
            else
                base.Refresh();
        }

        /// <summary>
        /// Thread-safe DataSource
        /// </summary>
        public new object DataSource
        {
            // Declared with new, so only code holding a ManagedUltraCombo reference gets the
            // marshalling; a reference typed as UltraCombo reaches the base DataSource directly.
            get { return base.DataSource; }
            set { InvokeDataSource(value); }
        }
        /// <summary>
        /// On the UI thread, rebinds inside SuspendLayout/ResumeLayout and keeps the column-header
        /// and band-header visibility of band 0 across the rebind.
        /// </summary>
        protected virtual void InvokeDataSource(object data)
        {
            if (this.InvokeRequired)
                this.Invoke(new NormGenericDelegate<object>(InvokeDataSource), new object[] { data });
            else
            {
                try
                {
                    // Layout stays suspended while the binding is cleared and set again, and the
                    // finally block resumes it once.
                    SuspendLayout();
                    // Header settings are only carried over when band 0 exists before and after
                    // binding.
                    bool HasBand = DisplayLayout.Bands.Count > 0;
                    bool ColVisible = HasBand && DisplayLayout.Bands[0].ColHeadersVisible;
                    bool HeadVisible = HasBand && DisplayLayout.Bands[0].HeaderVisible;
                    // Clearing first means a null argument leaves the combo unbound, and a
                    // non-null one is bound from an empty state even when it is the same object as
                    // before.
                    base.DataSource = null;
                    if (data != null)
                        base.DataSource = data;
                    // The saved flags are written to whichever band 0 exists after binding; if
                    // there was no band before, the new band keeps the settings binding gave it.
                    if (HasBand && this.DisplayLayout.Bands.Count > 0)
                    {
                        this.DisplayLayout.Bands[0].ColHeadersVisible = ColVisible;
                        this.DisplayLayout.Bands[0].HeaderVisible = HeadVisible;
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are only logged, not rethrown; layout is resumed in any case.
                    LogHelper.Add(e.Message + " - " + e.StackTrace);
                }
                finally
                {
                    ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Thread-safe SelectionRow
        /// </summary>
        /// <param name="row"></param>
        public virtual void SetRowSelected(UltraGridRow row,bool value)
        {
            
            // Selecting a row from another thread is marshalled like the setters above; row must
            // not be null, since its Selected property is set directly.
            if (this.InvokeRequired)
                this.Invoke(new NormTwoGenericsDelegate<UltraGridRow, bool>(SetRowSelected), new object[] { row, value });
            else
                row.Selected = value;
        }

        /// <summary>
        /// Thread-safe SelectionCell
        /// </summary>
        /// <param name="cell"></param>
        public virtual void SetCellSelected(UltraGridCell cell, bool value)
        {

            // Same pattern for a cell: both arguments are packed into the object array, and Invoke
            // unpacks them into the delegate's two parameters on the UI thread.
            if (this.InvokeRequired)
                this.Invoke(new NormTwoGenericsDelegate<UltraGridCell, bool>(SetCellSelected), new object[] { cell, value });
            else
                cell.Selected = value;
        }

        /// <summary>
        /// Thread-safe SetCellValue
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="value"></param>
        public virtual void SetCellValue(UltraGridCell cell, object value)
        {

            // value is passed to cell.Value unchanged once the call is on the UI thread.
            if (this.InvokeRequired)
                this.Invoke(new NormTwoGenericsDelegate<UltraGridCell, object>(SetCellValue), new object[] { cell, value });
            else
                cell.Value = value;
        }

        /// <summary>
        /// Thread-safe ExpandAllRows
        /// </summary>
        public virtual void ExpandAllRows(bool recursive)
        {
            // recursive is passed unchanged to Rows.ExpandAll on the UI thread.
            if (this.InvokeRequired)
                this.Invoke(new NormGenericDelegate<bool>(ExpandAllRows), new object[] { recursive });
            else
                this.Rows.ExpandAll(recursive);
        }

        /// <summary>
        /// Thread-safe CollapseAllRows
        /// </summary>
        public virtual void CollapseAllRows(bool recursive)
        {
            // Mirror of ExpandAllRows; recursive goes unchanged to Rows.CollapseAll.
            if (this.InvokeRequired)
                this.Invoke(new NormGenericDelegate<bool>(CollapseAllRows), new object[] { recursive });
            else
                this.Rows.CollapseAll(recursive);
        }

        #endregion

        #region IManagedControl implementiert

        /// <summary>
        /// wird nach der Änderung des Stil aufgerufen
        /// </summary>
        public void StyleChanged()
        {
            // Hands the whole control to the style manager; StyleManager is read without a null
            // check, so it must be assigned before a style change is raised.
            StyleManager.ApplyStyle(this);
        }

        #endregion
    }
}
