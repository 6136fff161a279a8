/*
 * Connects a toolbar label to the shared language, rights and style managers. On its first paint
 * outside the designer, it reads the ControlManagerAttribute placed on its own OnPaint and passes
 * itself and its owning control to that attribute. The managers then call RightsChanged,
 * LanguageChanged and StyleChanged. RightsChanged picks an action from the label's own settings or
 * from the rights manager's defaults, and applies it through the write-only RightsAction property.
 * TextID chooses which text the language manager supplies.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using MILATIA;
using MILATIA.Design;
using MILATIA.Globalization;
using MILATIA.Security;

namespace MILATIA.Windows.Forms.Controls
{
    [ToolboxBitmap(typeof(ToolStripLabel))]
    public class ManagedToolStripLabel : ToolStripLabel, IManagedControl
    {
        /// <summary>
        /// Text identifier for the language manager. The value -1 means no lookup, and the TextID
        /// setter clamps anything lower to -1.
        /// </summary>
        protected int _tID = 0;
        protected LanguageManager _lManager;
        protected RightsManager _rManager;
        protected StyleManager _sManager;
        /// <summary>
        /// Created empty in the constructor, then passed whole to the rights manager's HaveRights
        /// check.
        /// </summary>
        protected List<int> _NeededRights;
        /// <summary>
        /// Default means the rights manager's own action is used when the check passes; the
        /// failed-check field below works the same way.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.Default;
        protected ERightsAction _RightsFailedAction = ERightsAction.Default;
        /// <summary>
        /// Guards the one-time manager setup in OnPaint, so later repaints skip it.
        /// </summary>
        protected bool _FirstPaint = true;

        public ManagedToolStripLabel()
            : base()
        {
            _NeededRights = new List<int>();
        }

        [VersionControl("2006-06-06", EDeveloper.RenéSchiller, EChanges.Erweitert, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_FirstPaint & !DesignMode)
            {
                _FirstPaint = false;

                // GetCurrentMethod returns this OnPaint, so the attribute found is the one
                // declared directly above, with all three Use flags set.
                ControlManagerAttribute[] cm = (ControlManagerAttribute[])System.Reflection.MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);

                if (cm.Length > 0)
                {
                    // The label is a ToolStripItem, not a Control, so the control that hosts its
                    // strip is looked up and passed along with it.
                    cm[0].OnCreateOwnerControl(this, ParentFinder.FindParentFromToolStripItem(this));
                }
            }

            base.OnPaint(e);
        }

        #region IManagedControl Members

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

        [DefaultValue(ERightsAction.Default)]
        public ERightsAction RightsFailedAction
        {
            get { return _RightsFailedAction; }
            set { _RightsFailedAction = value; }
        }

        [DefaultValue(ERightsAction.Default)]
        public ERightsAction RightsOkayAction
        {
            get { return _RightsOkayAction; }
            set { _RightsOkayAction = value; }
        }

        public void RightsChanged()
        {
            if (_rManager.HaveRights(_NeededRights))
            {
                // Example: if the label's RightsOkayAction is Default and the manager's is Show,
                // Show is applied. An explicit Enable on the label would be used instead.
                RightsAction = _RightsOkayAction == ERightsAction.Default ? _rManager.RightsOkayAction : _RightsOkayAction;
            }
            else
            {
                RightsAction = _RightsFailedAction == ERightsAction.Default ? _rManager.RightsFailedAction : _RightsFailedAction;
            }
        }

        public ERightsAction RightsAction
        {
            set
            {
                // Only the four listed values change the label; Default or any other value leaves
                // Enabled and Visible as they are.
                switch(value)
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

        [VersionControl("2006-03-23", EDeveloper.RenéSchiller, EChanges.Erweitert, "Es darf keine kleinere TextID als -1 geben")]
        [DefaultValue(0)]
        public int TextID
        {
            set
            {
                // Example: setting -5 stores -1 and skips the lookup. Setting 12 stores 12 and,
                // when a language manager is attached, replaces Text with entry 12.
                if (value < -1)
                    _tID = -1;
                else
                    _tID = value;

                if (_lManager != null && _tID > -1)
                    Text = _lManager.GetText(value);
            }
            get { return _tID; }
        }

        public void LanguageChanged(Language Language)
        {
            // A label with TextID -1 keeps whatever text it has when the language switches.
            if (_tID > -1)
                Text = _lManager.GetText(_tID);
        }

        [DefaultValue(null)]
        public StyleManager StyleManager
        {
            get { return _sManager; }
            set { _sManager = value; }
        }

        public void StyleChanged()
        {
            StyleManager.ApplyStyle(this);
        }

        #endregion
    }

}
