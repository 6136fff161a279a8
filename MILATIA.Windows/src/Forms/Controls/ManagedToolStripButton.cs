/*
 * A ToolStripButton tied to language, rights and style managers. A ToolStripItem has no
 * OnCreateControl, so the hookup runs on the first paint outside the designer. That paint passes
 * the button and the result of ParentFinder.FindParentFromToolStripItem to the
 * ControlManagerAttribute found on OnPaint. RightsChanged, LanguageChanged and StyleChanged then
 * set Enabled, Visible and Text directly. Nothing here marshals to another thread.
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
    [ToolboxBitmap(typeof(ToolStripButton))]
    public class ManagedToolStripButton : ToolStripButton, IManagedControl
    {
        /// <summary>
        /// Text key; -1 turns lookup off, and the setter never stores less than -1.
        /// </summary>
        protected int _tID = 0;
        protected LanguageManager _lManager = null;
        protected RightsManager _rManager = null;
        protected StyleManager _sManager = null;
        /// <summary>
        /// Rights ids checked together by HaveRights; empty after construction.
        /// </summary>
        protected List<int> _NeededRights = null;
        /// <summary>
        /// Default defers to the RightsManager's action of the same kind.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.Default;
        protected ERightsAction _RightsFailedAction = ERightsAction.Default;

        /// <summary>
        /// Cleared on the first paint outside the designer, so the hookup runs at most once per
        /// instance. Paints in the designer leave it true.
        /// </summary>
        protected bool _FirstPaint = true;

        public ManagedToolStripButton()
        {
            _NeededRights = new List<int>();
        }

        /// <summary>
        /// The flag is cleared before the lookup, so later paints never retry the hookup, even if
        /// it throws. Example: first run-time paint, hookup then base.OnPaint; every later paint,
        /// base.OnPaint only.
        /// </summary>
        [VersionControl("2006-06-06", EDeveloper.ms, EChanges.chg, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_FirstPaint && !DesignMode)
            {
                _FirstPaint = false;

                ControlManagerAttribute[] ManagerAttributes = (ControlManagerAttribute[])MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);

                if (ManagerAttributes.Length != 0)
                {
                    ManagerAttributes[0].OnCreateOwnerControl(this, ParentFinder.FindParentFromToolStripItem(this));
                }
            }

            base.OnPaint(e);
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
        /// The designer writes the list's items instead of a new list.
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
        /// RightsManager must already be set. Example: HaveRights succeeds, RightsOkayAction is
        /// Default and the manager's is Show, so Visible becomes true. A button value other than
        /// Default wins.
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
        /// Only Enable, Disable, Show and Hide act, on the ToolStripItem's own Enabled and Visible;
        /// other values are ignored.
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
        /// -7 is stored as -1 with Text untouched. 2 sets Text to GetText(2) only when a
        /// LanguageManager is already present.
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
        /// The Language argument is unused; the stored id is looked up again, so a LanguageManager
        /// is required whenever TextID is 0 or more.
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

        /// <summary>
        /// StyleManager must be set; this button goes to ApplyStyle.
        /// </summary>
        public void StyleChanged()
        {
            StyleManager.ApplyStyle(this);
        }

        #endregion Styles
    }
}
