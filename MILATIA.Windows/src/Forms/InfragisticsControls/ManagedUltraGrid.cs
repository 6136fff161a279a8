/*
 * Extends the Infragistics grid with the same language, rights, style and cross-thread handling as
 * the other managed controls, plus behaviour specific to grids. When created outside the designer,
 * it hands itself to its ControlManagerAttribute and installs a shared draw filter that suppresses
 * the focus rectangle. Binding goes through DataSource, which moves to the UI thread, clears the
 * selections, wraps the data in a BindingSource and keeps the first band's header visibility
 * across the rebind. When the layout is initialised, numeric columns get the chosen alignment and
 * the header check-box creation filter is added or removed. When each row is initialised, cells
 * may get selection colours that are the RGB complement of their resolved colours. Helpers for
 * selecting, editing, scrolling, expanding and refreshing all move to the UI thread before acting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using MILATIA.Base.Helper;
using MILATIA.Globalization;
using MILATIA.Security;
using MILATIA.Design;

namespace MILATIA.Windows.Forms.InfragisticsControls
{
    public class ManagedUltraGrid : Infragistics.Win.UltraWinGrid.UltraGrid, IManagedControl
    {
        /// <summary>
        /// Key for text lookup. -1 means no translatable text. TextID turns any lower value into
        /// -1.
        /// </summary>
        protected int _tID;
        protected LanguageManager  _lManager;
        protected RightsManager    _rManager;
        protected StyleManager     _sManager;
        /// <summary>
        /// Right identifiers, passed as one list to the rights manager's HaveRights check. The
        /// constructor creates the list empty.
        /// </summary>
        protected List<int>        _NeededRights;

        /// <summary>
        /// Applied to numeric columns only inside OnInitializeLayout. Changing it later has no
        /// effect until the layout is initialised again.
        /// </summary>
        protected Infragistics.Win.HAlign _NumericColumnsAlign;
        /// <summary>
        /// Read in OnInitializeRow, so only rows initialised after it is set get inverted selection
        /// colours.
        /// </summary>
        protected bool _InvertCellSelection;
        /// <summary>
        /// Read in OnInitializeLayout to add or remove the header check-box creation filter.
        /// </summary>
        protected bool _ShowCheckBoxHeader;

        /// <summary>
        /// None means the rights manager's matching action is used. Any other value overrides it
        /// for this grid only.
        /// </summary>
        protected ERightsAction    _RightsOkayAction     = ERightsAction.None;
        protected ERightsAction    _RightsFailedAction   = ERightsAction.None;


        /// <summary>
        /// Only the rights list is created here. The manager references stay null until they are
        /// assigned.
        /// </summary>
        public ManagedUltraGrid()
        {
            _NeededRights = new List<int>();
        }


        [System.ComponentModel.DefaultValue(Infragistics.Win.HAlign.Default)]
        public Infragistics.Win.HAlign NumericColumnsAlign
        {
            set
            {
                _NumericColumnsAlign = value;
            }
            get
            {
                return _NumericColumnsAlign;
            }
        }


        [System.ComponentModel.DefaultValue(false)]
        public bool ShowCheckBoxHeader
        {
            set
            {
                _ShowCheckBoxHeader = value;
            }
            get
            {
                return _ShowCheckBoxHeader;
            }
        }


        [System.ComponentModel.DefaultValue(false)]
        public bool InvertCellSelection
        {
            set
            {
                _InvertCellSelection = value;
            }
            get
            {
                return _InvertCellSelection;
            }
        }


        [VersionControl("2006-06-06", EDeveloper.ElveLio, EChanges.Update, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // In the designer, the method returns before the manager attribute and the draw filter
            // are applied, so the design surface still shows the focus rectangle.
            if (this.DesignMode == true)
                return;

            // Hole alle Eigenschaften der OnCreateControl-Methode ab
            ControlManagerAttribute[] lBehavior = (ControlManagerAttribute[])MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);

            // Falls noch kein Attribut gefunden wurde, dann gibt es kein Attribut
            if (lBehavior.Length != 0)
                // Ansonsten setze den Rest zusammen
                lBehavior[0].OnCreateOwnerControl(this);


            // Hide the focus rect arround the current selected cell
            DrawFilter = ManagedUltraGrid.aNoFocusRect;
        }


        #region Rights Manager Zeugs


        [System.ComponentModel.DefaultValue(null)]
        public RightsManager RightsManager
        {
            set
            {
                _rManager = value;
            }
            get
            {
                return (_rManager);
            }
        }


        /// <summary>
        /// Content serialization makes the designer write the list's items into the form code
        /// instead of replacing the list object.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public List<int> NeededRights
        {
            set
            {
                _NeededRights = value;
            }
            get
            {
                return _NeededRights;
            }
        }


        [System.ComponentModel.DefaultValue(ERightsAction.None)]
        public ERightsAction RightsFailedAction
        {
            set
            {
                _RightsFailedAction = value;
            }
            get
            {
                return _RightsFailedAction;
            }
        }


        [System.ComponentModel.DefaultValue(ERightsAction.None)]
        public ERightsAction RightsOkayAction
        {
            set
            {
                _RightsOkayAction = value;
            }
            get
            {
                return _RightsOkayAction;
            }
        }


        /// <summary>
        /// RightsManager must be set before this is called, because _rManager is dereferenced
        /// without a check. Example: rights are missing, the grid's own RightsFailedAction is None
        /// and the manager's is Disable, so Enabled becomes false.
        /// </summary>
        public void RightsChanged()
        {
            if (_rManager.HaveRights(_NeededRights) == true)
                RightsAction = (_RightsOkayAction == ERightsAction.None) ? _rManager.RightsOkayAction : _RightsOkayAction;
            else
                RightsAction = (_RightsFailedAction == ERightsAction.None) ? _rManager.RightsFailedAction : _RightsFailedAction;
        }


        /// <summary>
        /// Write-only. Only Enable, Disable, Show and Hide change the grid; None and any other
        /// value leave it unchanged. The writes go through this class's Enabled and Visible, so
        /// they run on the UI thread.
        /// </summary>
        public ERightsAction RightsAction
        {
            set
            {
                switch (value)
                {
                    case ERightsAction.Enable:      Enabled = true; break;
                    case ERightsAction.Disable:     Enabled = false; break;
                    case ERightsAction.Show:        Visible = true; break;
                    case ERightsAction.Hide:        Visible = false; break;
                }
            }
        }


        #endregion Rights Manager Zeugs


        #region Language Manager Zeugs


        [System.ComponentModel.DefaultValue(null)]
        public LanguageManager LanguageManager
        {
            set
            {
                _lManager = value;
            }
            get
            {
                return (_lManager);
            }
        }


        /// <summary>
        /// A value below -1 is stored as -1, so -3 becomes -1. For 0 or more, the text is fetched
        /// at once only if a LanguageManager is already set.
        /// </summary>
        [VersionControl("2006-03-23", EDeveloper.ElveLio, EChanges.Update, "Es darf keine kleinere TextID als -1 geben")]
        [System.ComponentModel.DefaultValue(0)]
        public int TextID
        {
            get
            {
                return (_tID);
            }
            set
            {
                if (value < -1)
                    _tID = -1;
                else
                    _tID = value;

                // Here value equals _tID, because this branch runs only when no clamping took
                // place.
                if (_lManager != null && _tID > -1)
                    Text = _lManager.GetText(value);
            }
        }


        /// <summary>
        /// Does nothing when TextID is -1 or no LanguageManager is set. Otherwise Text is fetched
        /// again by the stored key.
        /// </summary>
        public virtual void LanguageChanged(Language Language)
        {
            if (_tID > -1 && _lManager != null)
            {
                Text = _lManager.GetText(_tID);
            }
        }


        #endregion Language Manager Zeugs


        #region Style Manager Zeugs


        [System.ComponentModel.DefaultValue(null)]
        public StyleManager StyleManager
        {
            set
            {
                _sManager = value;
            }
            get
            {
                return (_sManager);
            }
        }


        #endregion Style Manager Zeugs


        #region Manipulation Methods


        /// <summary>
        /// Text is virtual, so writes through any reference, including one typed as Control, pass
        /// through InvokeText.
        /// </summary>
        public override string Text
        {
            set
            {
                InvokeText(value);
            }
            get
            {
                return (base.Text);
            }
        }


        /// <summary>
        /// Called from another thread, it runs itself again on the UI thread through Invoke, which
        /// blocks until the write is done. On the UI thread it sets base.Text directly.
        /// </summary>
        protected virtual void InvokeText(string text)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormStringDelegate(InvokeText), new object[] { text });
                return;
            }

            base.Text = text;
        }


        /// <summary>
        /// Declared without override, so it hides Control.Visible. Only writes through a reference
        /// typed as this class are moved onto the UI thread.
        /// </summary>
        public bool Visible
        {
            set
            {
                InvokeVisible(value);
            }
            get
            {
                return (base.Visible);
            }
        }


        protected virtual void InvokeVisible(bool visible)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormGenericDelegate<bool>(InvokeVisible), new object[] { visible });
                return;
            }

            base.Visible = visible;
        }


        /// <summary>
        /// Hides Control.Enabled in the same way as Visible. A base-typed reference skips the
        /// UI-thread handling.
        /// </summary>
        public bool Enabled
        {
            set
            {
                InvokeEnabled(value);
            }
            get
            {
                return (base.Enabled);
            }
        }


        protected virtual void InvokeEnabled(bool enabled)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormGenericDelegate<bool>(InvokeEnabled), new object[] { enabled });
                return;
            }

            base.Enabled = enabled;
        }


        /// <summary>
        /// The delegate is bound to base.Dispose, so the call moved to the UI thread runs the base
        /// implementation and does not come back into this override.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormGenericDelegate<bool>(base.Dispose), new object[] { disposing });
                return;
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Uses the same UI-thread handling with no arguments, then runs base.Refresh on the UI
        /// thread.
        /// </summary>
        public virtual void InvokeRefresh()
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormDelegate(InvokeRefresh));
                return;
            }

            base.Refresh();
        }


        /// <summary>
        /// Hides the grid's DataSource. Writes from any thread go through InvokeDataSource, but the
        /// getter returns base.DataSource. After a non-null write, that is the BindingSource
        /// wrapper and not the object assigned. Example: after a List&lt;T&gt; is set, reading
        /// DataSource returns a BindingSource whose DataSource is that list.
        /// </summary>
        public object DataSource
        {
            set
            {
                InvokeDataSource(value);
            }
            get
            {
                return base.DataSource;
            }
        }


        /// <summary>
        /// Scrolls the row into view only within the active row scroll region, on the UI thread.
        /// The caller waits until this finishes.
        /// </summary>
        public virtual void InvokeScrollRowIntoView(Infragistics.Win.UltraWinGrid.UltraGridRow Row)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormGenericDelegate<Infragistics.Win.UltraWinGrid.UltraGridRow>(InvokeScrollRowIntoView), new object[] { Row });
                return;
            }

            ActiveRowScrollRegion.ScrollRowIntoView(Row);
        }


        /// <summary>
        /// Any exception is only logged, so a failed bind leaves the grid in its previous state
        /// with no error raised to the caller.
        /// </summary>
        protected virtual void InvokeDataSource(object data)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormGenericDelegate<object>(InvokeDataSource), new object[] { data });
                return;
            }

            try
            {
                // Layout stays suspended for the whole rebind. It is resumed in finally, also when
                // binding throws.
                SuspendLayout();

                // Only the first band's header flags are saved and written back after the bind;
                // other bands keep whatever the new bind gives them. If no band exists beforehand,
                // both flags stay false.
                bool colHeadersVisible = false;
                bool headerVisible = false;
                
                if (DisplayLayout != null && DisplayLayout.Bands.Count > 0)
                {
                    colHeadersVisible = DisplayLayout.Bands[0].ColHeadersVisible;
                    headerVisible  = DisplayLayout.Bands[0].HeaderVisible;
                }

                // First clear the old selections
                Selected.Columns.Clear();
                Selected.Rows.Clear();
                Selected.Cells.Clear();

                // A non-null value is wrapped in a new BindingSource with an empty DataMember, so
                // the grid binds to the wrapper. A null value unbinds the grid directly.
                if (data != null)
                {
                    BindingSource source = new BindingSource();
                    source.DataSource = data;
                    source.DataMember = string.Empty;

                    base.DataSource = source;
                }
                else
                    base.DataSource = null;

                // Checked again because the band collection can differ after the bind.
                if (DisplayLayout != null && DisplayLayout.Bands.Count > 0)
                {
                    DisplayLayout.Bands[0].ColHeadersVisible = colHeadersVisible;
                    DisplayLayout.Bands[0].HeaderVisible = headerVisible;
                }
            }
            catch (Exception ex)
            {
                // The message and the stack trace are joined with " - " into one log entry. The
                // exception is not rethrown.
                LogHelper.Add(ex.Message + " - " + ex.StackTrace);
            }
            finally
            {
                ResumeLayout();
            }
        }


        /// <summary>
        /// Same UI-thread handling with two arguments. row must not be null, because it is
        /// dereferenced on the UI thread.
        /// </summary>
        public virtual void SetRowSelected(Infragistics.Win.UltraWinGrid.UltraGridRow row, bool value)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormTwoGenericsDelegate<Infragistics.Win.UltraWinGrid.UltraGridRow, bool>(SetRowSelected), new object[] { row, value });
                return;
            }

            row.Selected = value;
        }


        /// <summary>
        /// Sets the cell's selection state on the UI thread. cell must not be null.
        /// </summary>
        public virtual void SetCellSelected(Infragistics.Win.UltraWinGrid.UltraGridCell cell, bool value)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormTwoGenericsDelegate<Infragistics.Win.UltraWinGrid.UltraGridCell, bool>(SetCellSelected), new object[] { cell, value });
                return;
            }

            cell.Selected = value;
        }


        /// <summary>
        /// Moves the value write onto the UI thread. The call blocks until cell.Value has been
        /// assigned.
        /// </summary>
        public virtual void SetCellValue(Infragistics.Win.UltraWinGrid.UltraGridCell cell, object value)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormTwoGenericsDelegate<Infragistics.Win.UltraWinGrid.UltraGridCell, object > (SetCellValue), new object[] { cell, value });
                return;
            }

            cell.Value = value;
        }


        /// <summary>
        /// recursive is passed on to Rows.ExpandAll unchanged, after moving to the UI thread.
        /// </summary>
        public virtual void ExpandAllRows(bool recursive)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormGenericDelegate<bool>(ExpandAllRows), new object[] { recursive });
                return;
            }

            Rows.ExpandAll(recursive);
        }


        /// <summary>
        /// recursive is passed on to Rows.CollapseAll unchanged, after moving to the UI thread.
        /// </summary>
        public virtual void CollapseAllRows(bool recursive)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormGenericDelegate<bool>(CollapseAllRows), new object[] { recursive });
                return;
            }

            Rows.CollapseAll(recursive);
        }


        /// <summary>
        /// Runs after the base handling and visits every column of every band in the new layout.
        /// </summary>
        protected override void OnInitializeLayout(Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            base.OnInitializeLayout(e);

            foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in e.Layout.Bands)
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in band.Columns)
                {
                    // Matches the eleven built-in numeric types and their nullable forms, 22 types
                    // in all. Other types, such as string, char or DateTime, keep their alignment.
                    // Example: an int? column gets _NumericColumnsAlign, while a string column
                    // does not.
                    if (column.DataType == typeof(byte) ||
                        column.DataType == typeof(sbyte) ||
                        column.DataType == typeof(decimal) ||
                        column.DataType == typeof(double) ||
                        column.DataType == typeof(float) ||
                        column.DataType == typeof(int) ||
                        column.DataType == typeof(uint)||
                        column.DataType == typeof(long) ||
                        column.DataType == typeof(ulong) ||
                        column.DataType == typeof(short) ||
                        column.DataType == typeof(ushort) ||
                        column.DataType == typeof(byte?) ||
                        column.DataType == typeof(sbyte?) ||
                        column.DataType == typeof(decimal?) ||
                        column.DataType == typeof(double?) ||
                        column.DataType == typeof(float?) ||
                        column.DataType == typeof(int?) ||
                        column.DataType == typeof(uint?) ||
                        column.DataType == typeof(long?) ||
                        column.DataType == typeof(ulong?) ||
                        column.DataType == typeof(short?) ||
                        column.DataType == typeof(ushort?))
                    {
                        column.CellAppearance.TextHAlign = _NumericColumnsAlign;
                    }
                }
            }

            // This assignment runs on every layout initialisation. With ShowCheckBoxHeader false,
            // it also removes any CreationFilter set on the grid by other code.
            if (_ShowCheckBoxHeader)
                CreationFilter = new Infragistics.Samples.CreationFilters.HeaderCheckBoxCreationFilter();
            else
                CreationFilter = null;
        }


        /// <summary>
        /// Runs after the base handling. Inverted selection colours are set only for visible cells
        /// that have an explicit BackColor at some level and no explicit selected BackColor at
        /// layout or band level.
        /// </summary>
        protected override void OnInitializeRow(Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            base.OnInitializeRow(e);

            if (_InvertCellSelection == true)
            {

                foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in e.Row.Cells)
                {
                    if (cell.Column.Hidden == true)
                        continue;

                    // Becomes true if BackColor was set at any of five levels: layout override,
                    // band override, row, column or cell. If none is set, the cell keeps the
                    // normal selection colours.
                    bool bBackColorPropertyExists = false;

                    if (base.DisplayLayout.Override.CellAppearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor) == true) bBackColorPropertyExists = true;
                    if (e.Row.Band.Override.CellAppearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor) == true) bBackColorPropertyExists = true;
                    if (e.Row.CellAppearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor) == true) bBackColorPropertyExists = true;
                    if (cell.Column.CellAppearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor) == true) bBackColorPropertyExists = true;
                    if (cell.Appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor) == true) bBackColorPropertyExists = true;

                    if (bBackColorPropertyExists == false)
                        continue;

                    // An explicit selected-cell BackColor at layout or band level takes
                    // precedence: the flag is cleared and the cell is left as it is. The
                    // SelectedAppearance of row, column and cell is not checked here.
                    if (base.DisplayLayout.Override.SelectedCellAppearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor) == true) bBackColorPropertyExists = false;
                    if (e.Row.Band.Override.SelectedCellAppearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor) == true) bBackColorPropertyExists = false;

                    if (bBackColorPropertyExists == false)
                        continue;

                    // Resolves the colours the cell actually shows after all levels are merged, so
                    // the inversion starts from the colours in effect.
                    Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData();
                    cell.ResolveAppearance(ref appData);

                    // Each channel is replaced by 255 minus itself, with full alpha. Example: back
                    // colour (255, 240, 200) gives a selected back colour of (0, 15, 55), and
                    // black text (0, 0, 0) gives white (255, 255, 255).
                    cell.SelectedAppearance.BackColor = System.Drawing.Color.FromArgb(255 - appData.BackColor.R, 255 - appData.BackColor.G, 255 - appData.BackColor.B);
                    cell.SelectedAppearance.ForeColor = System.Drawing.Color.FromArgb(255 - appData.ForeColor.R, 255 - appData.ForeColor.G, 255 - appData.ForeColor.B);
                }
            }
        }


        #endregion Manipulation Methods

        #region Style Manager Zeugs


        /// <summary>
        /// Passes the grid to the style manager. StyleManager must be set before this is called.
        /// </summary>
        public void StyleChanged()
        {
            StyleManager.ApplyStyle(this);
        }
        #endregion Style Manager Zeugs

        /// <summary>
        /// One draw filter with no state, shared by every grid through OnCreateControl.
        /// </summary>
        public static NoFocusRect aNoFocusRect = new NoFocusRect();
    }


    /// <summary>
    /// Filters only the BeforeDrawFocus phase. Returning true from DrawElement tells the element
    /// that this phase was handled, so the default focus rectangle is not painted.
    /// </summary>
    public class NoFocusRect : Infragistics.Win.IUIElementDrawFilter
    {
        bool Infragistics.Win.IUIElementDrawFilter.DrawElement(Infragistics.Win.DrawPhase drawPhase, 
            ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            return true;
        }

        Infragistics.Win.DrawPhase Infragistics.Win.IUIElementDrawFilter.GetPhasesToFilter(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            return Infragistics.Win.DrawPhase.BeforeDrawFocus;
        }
    }
}
