/*
 * Adds to the Infragistics explorer bar the shared rights, language and style hooks,
 * thread-marshalled Text, Visible, Enabled, Refresh and Dispose, and reflection-based access to
 * scroll and group measurements that the bar keeps non-public. Creation outside the designer
 * attaches the managers through the ControlManager attribute, then installs a draw filter and a
 * creation filter. ScrollPosition, GetGroupHeight and GetGroupHeaderHeight each look up a
 * PropertyInfo on first use and keep it in a field, so later calls skip the lookup.
 * VisibleGroupCount counts groups directly, without reflection.
 */
using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinExplorerBar;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Win;
using MILATIA.Design;
using MILATIA.Globalization;
using System.Reflection;
using Infragistics.Samples.CreationFilters;

namespace MILATIA.Windows.Forms.InfragisticsControls
{
    /// <summary>
    /// Klasse für eine ExplorerBar mit Rightmanagement, Multi-Language und Multi-Style
    /// </summary>
    public class ManagedUltraExplorerBar : UltraExplorerBar, IManagedControl
    {
        /// <summary>
        /// Non-null rights list from the start, so RightsChanged can run before any ids are added.
        /// </summary>
        public ManagedUltraExplorerBar()
        {
            _NeededRights = new List<int>();
        }

        #region Aggregation

        #region aggregated variables

        /// <summary>
        /// Caption id for the language manager, kept at -1 or above by TextID; -1 means no caption
        /// is fetched.
        /// </summary>
        protected int _tID;
        protected MILATIA.Globalization.LanguageManager _lManager;
        protected MILATIA.Security.RightsManager _rManager;
        protected MILATIA.Design.StyleManager _sManager;

        protected List<int> _NeededRights;
        protected MILATIA.Security.ERightsAction _RightsOkayAction = MILATIA.Security.ERightsAction.None;
        protected MILATIA.Security.ERightsAction _RightsFailedAction = MILATIA.Security.ERightsAction.None;

        /// <summary>
        /// Variable für Reflection
        /// </summary>
        protected Type _BaseType = null;
        /// <summary>
        /// Type used for the group lookups; the group helpers set it to UltraExplorerBarGroup on
        /// first use.
        /// </summary>
        protected Type _GroupType = null;
        /// <summary>
        /// Cached PropertyInfo for the bar's non-public ScrollPosition; null until the first read
        /// or write.
        /// </summary>
        protected PropertyInfo _ScrollPosition = null;
        /// <summary>
        /// Cached lookups for the group's non-public VirtualRect and HeaderHeight, each filled on
        /// first use and reused for every group passed in, since a PropertyInfo is not tied to one
        /// instance.
        /// </summary>
        protected PropertyInfo _GroupVirtualRect = null;
        protected PropertyInfo _GroupHeaderHeight = null;

        #endregion

        #region create

        /// <summary>
        /// Outside the designer, attaches the managers named by the ControlManager attribute on
        /// this override, then installs the drawing and creation filters.
        /// </summary>
        [VersionControl("2006-06-06", EDeveloper.Dennis, EChanges.Optimization, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (this.DesignMode)
                return;

            // GetCurrentMethod returns this override, so the attribute read is the one declared on
            // it; only the first match is used.
            ControlManagerAttribute[] AttCreator = (ControlManagerAttribute[])System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
            if (AttCreator.Length > 0)
                AttCreator[0].OnCreateOwnerControl(this);

            // Both filters are installed only at runtime and after the managers are attached; in
            // the designer the bar keeps its default drawing.
            base.DrawFilter = new NoFocusRect(); // Zeichnet kein punktierten Rahmen um das Control, hat man den Focus
            base.CreationFilter = new RemoveQuickCustomizeButtonCreationFilter(); // Entfernt das Anzeigen des Quick-Buttons zum Anpassen des Menüs
        }

        #endregion

        #region invoke implement

        /// <summary>
        /// Thread-safe Refresh
        /// </summary>
        public virtual void InvokeRefresh()
        {
            // From another thread, the refresh is re-posted to the UI thread and the caller waits
            // for it.
            if (this.InvokeRequired)
                this.Invoke(new NormDelegate(InvokeRefresh));
            else
                base.Refresh();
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

        public void RightsChanged()
        {
            // Uses the control's own action unless it is None, otherwise the manager's default.
            // Example: RightsOkayAction None and a manager default of Show make the bar visible
            // when the rights are held. Requires RightsManager to be set.
            if (_rManager.HaveRights(_NeededRights))
                RightsAction = _RightsOkayAction == MILATIA.Security.ERightsAction.None ? _rManager.RightsOkayAction : _RightsOkayAction;
            else
                RightsAction = _RightsFailedAction == MILATIA.Security.ERightsAction.None ? _rManager.RightsFailedAction : _RightsFailedAction;
        }

        /// <summary>
        /// Write-only: Enable/Disable set Enabled, Show/Hide set Visible, and None or any other
        /// value does nothing; both setters used here are marshalled.
        /// </summary>
        public MILATIA.Security.ERightsAction RightsAction
        {
            set
            {
                switch (value)
                {
                    case MILATIA.Security.ERightsAction.Enable:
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
                // Example: setting -7 stores -1 and skips the text lookup; setting 4 with a
                // language manager assigned stores 4 and sets Text to GetText(4). Because values
                // below -1 become -1 and fail the check, value equals _tID whenever the lookup
                // runs.
                if (value < -1)
                    _tID = -1;
                else
                    _tID = value;
                if (_lManager != null && _tID > -1)
                    this.Text = _lManager.GetText(value);
            }
        }

        /// <summary>
        /// ändert den angezeigten Text auf Wert der gültigen Sprache
        /// </summary>
        /// <param name="Language"></param>
        public void LanguageChanged(Language Language)
        {
            // The Language argument is not used: the caption is re-read for the stored id, and a
            // language manager must be assigned when the id is above -1.
            if (_tID > -1)
                this.Text = _lManager.GetText(_tID);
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
            get { return base.Text; }
            // Reads go to the base; writes, including those from TextID and LanguageChanged, go
            // through InvokeText.
            set { InvokeText(value); }
        }
        protected virtual void InvokeText(string text)
        {
            // Invoke re-enters this method on the owning thread, where InvokeRequired is false,
            // and blocks until base.Text is set.
            if (this.InvokeRequired)
                this.Invoke(new NormStringDelegate(InvokeText), new object[] { text });
            else
                base.Text = text;
        }
        //Visible
        public bool Visible
        {
            get { return base.Visible; }
            // Same marshalling as Text; reads return base.Visible on the calling thread.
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
            get { return base.Enabled; }
            // Same marshalling as Text; reads return base.Enabled on the calling thread.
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
            // The delegate targets base.Dispose, a non-virtual call, so the marshalled call runs
            // the base disposal rather than this override again.
            if (this.InvokeRequired)
                this.Invoke(new NormGenericDelegate<bool>(base.Dispose), new object[] { disposing });
            else
                base.Dispose(disposing);
        }

        #endregion

        #region Reflection

        /// <summary>
        /// ScrollPosition des Bars
        /// Hier wird die besondere Reflectiontechnik verwendet, damit man mit INVOKE arbeiten kann
        /// </summary>
        public int ScrollPosition
        {
            get
            {
                // The type is fixed to UltraExplorerBar rather than GetType(), so the lookup
                // targets the class that declares the property; reflection on a derived runtime
                // type does not return a base class's private members.
                if (this._BaseType == null)
                    this._BaseType = typeof(UltraExplorerBar);

                // Looked up once per instance and shared by the getter and the setter.
                if (this._ScrollPosition == null)
                    this._ScrollPosition = this._BaseType.GetProperty("ScrollPosition", BindingFlags.NonPublic | BindingFlags.Instance);

                // The boxed value is unboxed straight to int, so the property must be of type int.
                return (int)this._ScrollPosition.GetValue(this, null);
            }
            set
            {
                if (this._BaseType == null)
                    this._BaseType = typeof(UltraExplorerBar);

                if (this._ScrollPosition == null)
                    this._ScrollPosition = this._BaseType.GetProperty("ScrollPosition", BindingFlags.NonPublic | BindingFlags.Instance);

                // Unlike the marshalled setters in this class, this write runs on the calling
                // thread.
                this._ScrollPosition.SetValue(this, value, null);
            }
        }

        /// <summary>
        /// Gruppenhöhe feststellen
        /// Hier wird die besondere Reflectiontechnik verwendet, damit man mit INVOKE arbeiten kann
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public int GetGroupHeight(UltraExplorerBarGroup group)
        {
            // Only the property metadata comes from the group type; the value is read from the
            // group passed in, which must not be null.
            if (this._GroupType == null)
                this._GroupType = typeof(UltraExplorerBarGroup);

            if (this._GroupVirtualRect == null)
                this._GroupVirtualRect = this._GroupType.GetProperty("VirtualRect", BindingFlags.NonPublic | BindingFlags.Instance);

            // Only the height of the group's virtual rectangle is returned; its position is
            // dropped.
            return ((System.Drawing.Rectangle)this._GroupVirtualRect.GetValue(group, null)).Height;
        }

        /// <summary>
        /// Gruppenheaderhöhe feststellen
        /// Hier wird die besondere Reflectiontechnik verwendet, damit man mit INVOKE arbeiten kann
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public int GetGroupHeaderHeight(UltraExplorerBarGroup group)
        {
            // Shares _GroupType with GetGroupHeight, so whichever helper runs first sets it.
            if (this._GroupType == null)
                this._GroupType = typeof(UltraExplorerBarGroup);

            if (this._GroupHeaderHeight == null)
                this._GroupHeaderHeight = this._GroupType.GetProperty("HeaderHeight", BindingFlags.NonPublic | BindingFlags.Instance);

            // Returns the group's header height, unboxed to int; the group must not be null.
            return (int)this._GroupHeaderHeight.GetValue(group, null);
        }

        /// <summary>
        /// Anzahl der sichtbaren Gruppen
        /// </summary>
        public int VisibleGroupCount
        {
            get
            {
                // Example: five groups with two hidden give 3, and a bar without groups gives 0;
                // Visible is read on the calling thread.
                int iCount = 0;
                foreach (UltraExplorerBarGroup group in Groups)
                    if (group.Visible)
                        iCount += 1;
                return iCount;
            }
        }

        #endregion

        #region IManagedControl implementiert

        /// <summary>
        /// wird nach der Änderung des Stil aufgerufen
        /// </summary>
        public void StyleChanged()
        {
            // Hands the bar to the style manager; StyleManager must be assigned before a style
            // change is raised.
            StyleManager.ApplyStyle(this);
        }

        #endregion
    }
}
