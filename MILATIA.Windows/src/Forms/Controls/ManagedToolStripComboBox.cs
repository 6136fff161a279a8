/*
 * A ToolStripComboBox tied to language, rights and style managers. It attaches them on its first
 * paint outside the designer, since as a ToolStripItem it has no OnCreateControl. The hookup
 * passes the item and ParentFinder.FindParentFromToolStripItem's result to the
 * ControlManagerAttribute on OnPaint. The managers then call RightsChanged, LanguageChanged and
 * StyleChanged, which set Enabled, Visible and Text directly with no thread marshaling.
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
    [ToolboxBitmap(typeof(ToolStripComboBox))]
    public class ManagedToolStripComboBox : ToolStripComboBox, IManagedControl
    {
        /// <summary>
        /// Text key; -1 means no lookup, and lower values are clamped to it.
        /// </summary>
        protected int _tID = 0;
        protected LanguageManager _lManager = null;
        protected RightsManager _rManager = null;
        protected StyleManager _sManager = null;
        /// <summary>
        /// Rights set handed to HaveRights; it starts empty, and the setter takes any list.
        /// </summary>
        protected List<int> _NeededRights = null;
        /// <summary>
        /// Default means the RightsManager's action of the same kind is used.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.Default;
        protected ERightsAction _RightsFailedAction = ERightsAction.Default;

        /// <summary>
        /// Set false on the first non-designer paint so the hookup happens only once per instance.
        /// </summary>
        protected bool _FirstPaint = true;

        public ManagedToolStripComboBox()
        {
            _NeededRights = new List<int>();
        }

        /// <summary>
        /// The flag is dropped before the lookup, so a second paint goes straight to base.OnPaint.
        /// The attribute is read from this method itself (inherit false).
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
        /// The designer emits the list's items rather than a list assignment.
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
        /// A null RightsManager fails here. Example: HaveRights fails and RightsFailedAction is
        /// Hide, so Visible becomes false whatever the manager's own setting is.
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
        /// Write-only. Default and any value other than the four handled ones leave the item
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
        /// The Text of a ToolStripComboBox is its hosted ComboBox's text, so a valid id with a
        /// LanguageManager present replaces what the box shows. -4 is stored as -1 and changes
        /// nothing.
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
        /// Re-reads the stored id from the LanguageManager and ignores its argument. The manager
        /// must be set whenever TextID is 0 or more.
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
        /// StyleManager must be set; this item is passed to ApplyStyle.
        /// </summary>
        public void StyleChanged()
        {
            StyleManager.ApplyStyle(this);
        }

        #endregion Styles
    }
}
