/*
 * A TabPage that language, rights and style managers can drive, and whose caption, visibility,
 * enabled state and disposal always run on the thread that owns its handle. When the handle is
 * first created outside the designer, OnCreateControl reads the ControlManagerAttribute placed on
 * that method and calls its OnCreateOwnerControl with the page. From then on the managers push
 * changes through RightsChanged, LanguageChanged and StyleChanged. A rights check picks an
 * ERightsAction that sets Enabled or Visible. A non-negative TextID picks the caption from the
 * LanguageManager.
 */
using MILATIA.Design;
using MILATIA.Globalization;
using MILATIA.Security;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ToolboxBitmapAttribute = System.Drawing.ToolboxBitmapAttribute;

namespace MILATIA.Windows.Forms.Controls
{
    [ToolboxBitmap(typeof(TabPage))]
    public class ManagedTabPage : TabPage, IManagedControl
    {
        /// <summary>
        /// Caption key, 0 by default. The setter clamps anything lower to -1, and -1 means the
        /// caption is never fetched from the LanguageManager.
        /// </summary>
        protected int _tID = 0;
        protected LanguageManager _lManager = null;
        protected RightsManager _rManager = null;
        protected StyleManager _sManager = null;
        /// <summary>
        /// The rights this page needs, checked as one set by RightsManager.HaveRights. It starts as
        /// an empty list, but the setter stores whatever list it is given, null included.
        /// </summary>
        protected List<int> _NeededRights = null;
        /// <summary>
        /// Default in either action field defers to the RightsManager's action of the same kind
        /// when RightsChanged runs.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.Default;
        protected ERightsAction _RightsFailedAction = ERightsAction.Default;

        public ManagedTabPage()
        {
            _NeededRights = new List<int>();
        }

        /// <summary>
        /// The attribute is read from this very method (inherit false), so the flags written just
        /// below are what OnCreateOwnerControl receives. An override that calls base still runs
        /// this method and finds them.
        /// </summary>
        [VersionControl("2006-06-06", EDeveloper.ms, EChanges.chg, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // In the designer no manager is attached, so captions and rights there stay at their
            // design-time values.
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
        /// Content visibility makes the designer write the list's items into generated code instead
        /// of assigning a new list.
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
        /// RightsManager must be set first, since it is used without a check. Example: NeededRights
        /// {3, 7} fails HaveRights, RightsFailedAction is Default and the manager's
        /// RightsFailedAction is Hide, so Visible becomes false. A page value other than Default
        /// always beats the manager's.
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
        /// Write-only. Only Enable, Disable, Show and Hide act; Default or any other value leaves
        /// the page as it is. Enable does not undo an earlier Hide.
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
        /// -5 is stored as -1 and the caption is left alone. For 0 or more, the caption is fetched
        /// at once only if a LanguageManager is already set; otherwise just the id is kept until
        /// LanguageChanged.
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
        /// The Language argument is not read; the caption comes from the LanguageManager for the
        /// stored id. The manager must therefore be non-null whenever TextID is 0 or more, and that
        /// includes the default 0.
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

        #region Invokes

        public override string Text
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
        /// Control.Invoke blocks until the UI thread has run this method again; on that pass
        /// InvokeRequired is false and the base setter applies.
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
        /// Declared without override, so it hides the inherited Visible. Only calls through a
        /// ManagedTabPage reference, RightsAction among them, are marshaled; a TabPage or Control
        /// reference reaches the base property directly.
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
        /// Hides the inherited Enabled in the same way as Visible does.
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

        #endregion
        #region Standard-Funktionen
        /// <summary>
        /// Disposal requested from another thread runs synchronously on the UI thread with the same
        /// disposing flag.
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

        #region Events behandeln
        /// <summary>
        /// Needs StyleManager to be set; the page itself is passed to ApplyStyle.
        /// </summary>
        public void StyleChanged()
        {
            StyleManager.ApplyStyle(this);
        }
        #endregion
    }
}
