/*
 * A ToolStrip that language, rights and style managers can drive. Its text, visibility, enabled
 * state, item list and disposal are all marshaled to the UI thread. OnCreateControl, when not in
 * design mode, passes the strip to the ControlManagerAttribute read from that method. The managers
 * later call RightsChanged, LanguageChanged and StyleChanged. AddItem, RemoveItem and ClearItems
 * let worker threads change Items. Each marshaled member checks InvokeRequired and, if set, calls
 * itself again through Control.Invoke and returns.
 */
using MILATIA.Design;
using MILATIA.Globalization;
using MILATIA.Security;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ToolboxBitmapAttribute = System.Drawing.ToolboxBitmapAttribute;
using ToolboxItemAttribute = System.ComponentModel.ToolboxItemAttribute;

namespace MILATIA.Windows.Forms.Controls
{
    [ToolboxBitmap(typeof(ToolStrip))]
    [ToolboxItem(true)]
    public class ManagedToolStrip : ToolStrip, IManagedControl
    {
        /// <summary>
        /// Text key; the TextID setter clamps values below -1 to -1, which turns language lookup
        /// off.
        /// </summary>
        protected int _tID = 0;
        protected LanguageManager _lManager = null;
        protected RightsManager _rManager = null;
        protected StyleManager _sManager = null;
        /// <summary>
        /// Rights set handed to HaveRights; it starts as an empty list, and the setter accepts any
        /// list.
        /// </summary>
        protected List<int> _NeededRights = null;
        /// <summary>
        /// Default makes RightsChanged fall back to the RightsManager's action of the same kind.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.Default;
        protected ERightsAction _RightsFailedAction = ERightsAction.Default;

        public ManagedToolStrip()
        {
            _NeededRights = new List<int>();
        }

        /// <summary>
        /// The attribute comes from this method by reflection (inherit false), so the flags
        /// declared below are the ones OnCreateOwnerControl sees. Nothing is attached in the
        /// designer.
        /// </summary>
        [VersionControl("2006-06-06", EDeveloper.ms, EChanges.chg, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (DesignMode)
            {
                return;
            }

            ControlManagerAttribute[] ManagerAttributes = (ControlManagerAttribute[])MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);

            if (ManagerAttributes.Length != 0)
            {
                ManagerAttributes[0].OnCreateOwnerControl(this);
            }
        }

        #region "Rechte"
        [System.ComponentModel.DefaultValue(null)]
        public RightsManager RightsManager
        {
            get
            {
                return _rManager;
            }
            set
            {
                _rManager = value;
            }
        }

        /// <summary>
        /// Content visibility makes the designer emit the list's items rather than a list
        /// assignment.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public List<int> NeededRights
        {
            get
            {
                return _NeededRights;
            }
            set
            {
                _NeededRights = value;
            }
        }

        [System.ComponentModel.DefaultValue(ERightsAction.Default)]
        public ERightsAction RightsFailedAction
        {
            get
            {
                return _RightsFailedAction;
            }
            set
            {
                _RightsFailedAction = value;
            }
        }

        [System.ComponentModel.DefaultValue(ERightsAction.Default)]
        public ERightsAction RightsOkayAction
        {
            get
            {
                return _RightsOkayAction;
            }
            set
            {
                _RightsOkayAction = value;
            }
        }

        /// <summary>
        /// RightsManager is used without a null check, so it must be set first. Example: HaveRights
        /// fails, the strip's RightsFailedAction is Default and the manager's is Disable, so
        /// Enabled becomes false.
        /// </summary>
        public void RightsChanged()
        {
            if (_rManager.HaveRights(_NeededRights))
            {
                RightsAction = _RightsOkayAction == ERightsAction.Default ? _rManager.RightsOkayAction : _RightsOkayAction;
            }
            else
            {
                RightsAction = _RightsFailedAction == ERightsAction.Default ? _rManager.RightsFailedAction : _RightsFailedAction;
            }
        }

        /// <summary>
        /// Write-only. Default or any value besides the four handled ones changes nothing. Show
        /// does not re-enable a disabled strip.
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

        #endregion Rechte

        #region "Sprachen"

        [System.ComponentModel.DefaultValue(null)]
        public LanguageManager LanguageManager
        {
            get
            {
                return _lManager;
            }
            set
            {
                _lManager = value;
            }
        }

        /// <summary>
        /// An input of -2 becomes -1, with no lookup. An input of 4 with a LanguageManager set
        /// makes Text become GetText(4); without a manager only the id is stored.
        /// </summary>
        [VersionControl("2006-03-23", EDeveloper.ms, EChanges.chg, "Es darf keine kleinere TextID als -1 geben")]
        [System.ComponentModel.DefaultValue(0)]
        public int TextID
        {
            get
            {
                return _tID;
            }
            set
            {
                _tID = value < -1 ? -1 : value;

                if (_lManager != null && _tID > -1)
                {
                    Text = _lManager.GetText(value);
                }
            }
        }

        /// <summary>
        /// Fetches the text for the stored id from the LanguageManager; the Language argument is
        /// unused. The manager must be non-null when TextID is 0 or more, which is true by default.
        /// </summary>
        public void LanguageChanged(Language Language)
        {
            if (_tID > -1)
            {
                Text = _lManager.GetText(_tID);
            }
        }

        #endregion Sprachen

        #region "Styles"

        [System.ComponentModel.DefaultValue(null)]
        public StyleManager StyleManager
        {
            get
            {
                return _sManager;
            }
            set
            {
                _sManager = value;
            }
        }

        #endregion Styles

        /// <summary>
        /// Reads use base.Text directly; writes go through InvokeText so any thread may set it.
        /// </summary>
        public override System.String Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                InvokeText(value);
            }
        }

        /// <summary>
        /// Invoke blocks until the UI thread has rerun this method, where InvokeRequired is false
        /// and base.Text is set.
        /// </summary>
        protected virtual void InvokeText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new NormStringDelegate(InvokeText), new object[] { text });
                return;
            }

            base.Text = text;
        }

        /// <summary>
        /// Hides rather than overrides the inherited Visible, so only calls through a
        /// ManagedToolStrip reference are marshaled.
        /// </summary>
        public bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                InvokeVisible(value);
            }
        }

        protected virtual void InvokeVisible(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new NormGenericDelegate<bool>(InvokeVisible), new object[] { visible });
                return;
            }

            base.Visible = visible;
        }

        /// <summary>
        /// Hides the inherited Enabled in the same way as Visible.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                InvokeEnabled(value);
            }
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

        #region Standard-Funktionen
        /// <summary>
        /// A Dispose from a worker thread is replayed synchronously on the UI thread with the same
        /// flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (InvokeRequired)
            {
                Invoke(new NormGenericDelegate<bool>(Dispose), new object[] { disposing });
                return;
            }

            base.Dispose(disposing);
        }
        #endregion 

        #region Delegate-Funktionen
        /// <summary>
        /// Invoke blocks until the item is in Items, so the caller sees it there on return. An
        /// override must keep the InvokeRequired check to stay thread-bound.
        /// </summary>
        public virtual void AddItem(ToolStripItem item)
        {
            if (InvokeRequired)
            {
                Invoke(new NormGenericDelegate<ToolStripItem>(AddItem), new object[] { item });
                return;
            }

            Items.Add(item);
        }

        /// <summary>
        /// Marshaled the same way as AddItem; Items.Remove does the removal on the UI thread.
        /// </summary>
        public virtual void RemoveItem(ToolStripItem item)
        {
            if (InvokeRequired)
            {
                Invoke(new NormGenericDelegate<ToolStripItem>(RemoveItem), new object[] { item });
                return;
            }

            Items.Remove(item);
        }

        /// <summary>
        /// NormDelegate takes no arguments, so Invoke is called without an argument array.
        /// </summary>
        public virtual void ClearItems()
        {
            if (InvokeRequired)
            {
                Invoke(new NormDelegate(ClearItems));
                return;
            }

            Items.Clear();
        }
        #endregion

        #region Events behandeln
        /// <summary>
        /// Needs StyleManager set; ApplyStyle receives this strip.
        /// </summary>
        public void StyleChanged()
        {
            StyleManager.ApplyStyle(this);
        }
        #endregion
    }
}
