/*
 * A ListView whose text, enabled/visible state and style are driven by outside language, rights
 * and style managers, as for the list box, with the same thread marshalling. After the manager
 * setup in OnCreateControl, two designer flags are applied once: double buffering and auto-sizing
 * of the columns to their headers. RightsChanged picks the okay or failed action, falling back to
 * the rights manager's action when the control's own is Undefined. The RightsAction setter maps
 * that action to Enabled or Visible. AddItem, RemoveItem, ClearItems, the Text, Visible and
 * Enabled setters and Dispose all marshal themselves to the owning thread with Invoke before
 * touching the control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

using MILATIA.Globalization;
using MILATIA.Security;
using MILATIA.Design;

namespace MILATIA.Windows.Forms.Controls
{
    [ToolboxBitmap(typeof(ListView))]
    public class ManagedListView : System.Windows.Forms.ListView, IManagedControl
    {
        #region Private Variable
        /// <summary>
        /// Both flags are read only in OnCreateControl, so setting them after the control has been
        /// created has no effect.
        /// </summary>
        private bool _autoSizeColums = false;
        private bool _doubleBuffered = false;
        #endregion

        #region Protected Variables
        /// <summary>
        /// Text ID for the language manager. The setter keeps it at -1 or above, and -1 turns off
        /// text loading.
        /// </summary>
        protected int _tID = 0;
        protected LanguageManager _lManager = null;
        protected RightsManager _rManager = null;
        protected StyleManager _sManager = null;
        /// <summary>
        /// Right IDs checked by HaveRights. The list is created empty in the constructor so the
        /// designer can serialize its content.
        /// </summary>
        protected List<int> _NeededRights = null;
        /// <summary>
        /// Undefined means the rights manager's own okay or failed action applies.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.Undefined;
        protected ERightsAction _RightsFailedAction = ERightsAction.Undefined;
        #endregion

        #region Constructors
        public ManagedListView()
            : base()
        {
            _NeededRights = new List<int>();
        }
        #endregion

        #region Overrides
        [ControlManager(UseLanguageManager=true, UseRightsManager=true, UseStyleManager=true)]
        [VersionControl("2006-06-06", EDeveloper.Bjoern, EChanges.Update, "Vereinfachung der Manager-Verwaltung")]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // No manager setup, buffering or column sizing in the designer.
            if (DesignMode) return;

            // The attribute is read from this override by reflection, so its flags decide which
            // managers are set up.
            ControlManagerAttribute[] clmAttributes = (ControlManagerAttribute[])System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
            if (clmAttributes.Length > 0)
            {
                clmAttributes[0].OnCreateOwnerControl(this);
            }

            // DoubleBuffered is a protected Control property. The AutoDoubleBuffered flag lets a
            // designer turn it on, and it takes effect here.
            if (_doubleBuffered) DoubleBuffered = true;
            if (_autoSizeColums)
            {
                // Width -2 sizes each column to fit its header text. Only the columns present at
                // creation are resized; columns added later keep their own width.
                foreach(ColumnHeader cHeader in Columns) 
                    cHeader.Width = -2;
            }
        }
        #endregion

        #region Public Properties

        #region Defined by IManagedControl
        [DefaultValue(null)]
        public RightsManager RightsManager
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

        [DefaultValue(ERightsAction.Undefined)]
        public ERightsAction RightsFailedAction
        {
            get { return _RightsFailedAction; }
            set { _RightsFailedAction = value; }
        }
        [DefaultValue(ERightsAction.Undefined)]
        public ERightsAction RightsOkayAction
        {
            get { return _RightsOkayAction; }
            set { _RightsOkayAction = value; }
        }


        /// <summary>
        /// Example: HaveRights returns false, RightsFailedAction is Disable, and the manager's
        /// failed action is ignored, so Enabled becomes false.
        /// </summary>
        public void RightsChanged()
        {
            if (_rManager.HaveRights(_NeededRights))
                RightsAction = (_RightsOkayAction == ERightsAction.Undefined) ?
                    _rManager.RightsOkayAction : _RightsOkayAction;
            else
                RightsAction = (_RightsFailedAction == ERightsAction.Undefined) ?
                    _rManager.RightsFailedAction : _RightsFailedAction;
        }
        /// <summary>
        /// Write-only. Undefined or any value other than the four listed leaves the control
        /// unchanged.
        /// </summary>
        public ERightsAction RightsAction
        {
            set
            {
                switch (value)
                {
                    case ERightsAction.Enable:
                        Enabled = true;
                        break;
                    case ERightsAction.Disable:
                        Enabled = false;
                        break;
                    case ERightsAction.Show:
                        Visible = true;
                        break;
                    case ERightsAction.Hide:
                        Visible = false;
                        break;
                }
            }
        }
        [DefaultValue(null)]
        public LanguageManager LanguageManager
        {
            get { return _lManager; }
            set { _lManager = value; }
        }
        [DefaultValue(0)]
        [VersionControl("2006-03-23", EDeveloper.Bjoern, EChanges.Update, "Es darf keine kleinere TextID als -1 geben")]
        public int TextID
        {
            get { return _tID; }
            set
            {
                // Example: -3 is stored as -1 and no text is loaded; 7 is stored and, with a
                // language manager set, text 7 is loaded.
                if (value < -1)
                {
                    _tID = -1;
                }
                else
                {
                    _tID = value;
                }

                if ((_lManager != null) && (_tID > -1))
                {
                    Text = _lManager.GetText(value); ;
                }
            }
        }
        /// <summary>
        /// Reloads the text for the stored ID after a language change and skips the reload when the
        /// ID is -1. The Language argument is unused.
        /// </summary>
        public void LanguageChanged(Language Language)
        {
            if (_tID > -1)
            {
                Text = _lManager.GetText(_tID);
            }
        }
        [DefaultValue(null)]
        public StyleManager StyleManager
        {
            get { return _sManager; }
            set { _sManager = value; }
        }

        #region Hidden Members
        /// <summary>
        /// Visible and Enabled are hidden with new rather than overridden, so only setters that go
        /// through this type use the Invoke wrappers.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { InvokeText(value); }
        }
        protected virtual void InvokeText(string text)
        {
            if (InvokeRequired)
            {
                // Off the owning thread, this re-runs the method there; Invoke waits until
                // base.Text has been set.
                Invoke(new NormStringDelegate(InvokeText), new object[] { text });
                return;
            }

            base.Text = text;
        }
        public new bool Visible
        {
            get { return base.Visible; }
            set { InvokeVisible(value); }
        }
        protected virtual void InvokeVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                Invoke(new NormGenericDelegate<bool>(InvokeVisible), new object[] { visible });
                return;
            }

            base.Visible = visible;
        }
        public new bool Enabled
        {
            get { return base.Enabled; }
            set { InvokeEnabled(value); }
        }
        protected virtual void InvokeEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new NormGenericDelegate<bool>(InvokeEnabled), new object[] { enabled });
                return;
            }

            base.Enabled = enabled;
        }
        #endregion
        #endregion

        #region Specials
        /// <summary>
        /// Designer flag applied once in OnCreateControl.
        /// </summary>
        public bool AutoSizeColums
        {
            get { return _autoSizeColums; }
            set { _autoSizeColums = value; }
        }
        /// <summary>
        /// Exposes the protected DoubleBuffered setting to the designer. It is applied only at
        /// control creation.
        /// </summary>
        public bool AutoDoubleBuffered
        {
            get { return _doubleBuffered; }
            set { _doubleBuffered = value; }
        }
        #endregion
        #endregion

        #region Overrides
        protected override void Dispose(bool disposing)
        {
            if (InvokeRequired)
            {
                // Disposal is marshalled so the base Dispose runs on the thread that owns the
                // handle.
                Invoke(new NormGenericDelegate<bool>(Dispose), new object[] { disposing });
                return;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Invoking
        /// <summary>
        /// Item edits from worker threads are marshalled here. Invoke blocks, so the item is in
        /// Items when the call returns.
        /// </summary>
        public virtual void AddItem(ListViewItem item)
        {
            if (InvokeRequired)
            {
                Invoke(new NormGenericDelegate<ListViewItem>(AddItem), new object[] { item });
                return;
            }

            Items.Add(item);
        }
        public virtual void RemoveItem(ListViewItem item)
        {
            if (InvokeRequired)
            {
                Invoke(new NormGenericDelegate<ListViewItem>(RemoveItem), new object[] { item });
                return;
            }

            Items.Remove(item);
        }
        public virtual void ClearItems()
        {
            if (InvokeRequired)
            {
                // NormDelegate wraps the parameterless method, so no argument array is passed.
                Invoke(new NormDelegate(ClearItems));
                return;
            }

            Items.Clear();
        }
        #endregion

        #region IManagedControl Members

        /// <summary>
        /// Hands this control to the style manager's ApplyStyle. StyleManager must be set before
        /// this is called.
        /// </summary>
        public void StyleChanged()
        {
            StyleManager.ApplyStyle(this);
        }

        #endregion
    }
}
