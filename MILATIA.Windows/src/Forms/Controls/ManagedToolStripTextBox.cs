/*
 * Tool strip text box that picks up its managers once, on its first run-time paint, by handing
 * itself and its tool strip's owner to the ControlManager attribute on OnPaint. RightsChanged then
 * turns the needed rights into an action and applies it through RightsAction. LanguageChanged
 * refills Text from TextID, and StyleChanged hands the box to the style manager. Each handler
 * needs its manager to be set first.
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
    /// <summary>
    /// Tool strip text box with the same manager wiring, rights handling and text translation as
    /// ManagedToolStripLabel.
    /// </summary>
    [ToolboxBitmap(typeof(ToolStripTextBox))]
    public class ManagedToolStripTextBox : ToolStripTextBox, IManagedControl
    {
        /// <summary>
        /// Because the default is 0, a box with a language manager gets its contents replaced by
        /// the text for ID 0 on each LanguageChanged, unless TextID is set to -1.
        /// </summary>
        protected int _tID = 0;
        protected LanguageManager _lManager;
        protected RightsManager _rManager;
        protected StyleManager _sManager;
        protected List<int> _NeededRights;
        protected ERightsAction _RightsOkayAction = ERightsAction.Default;
        protected ERightsAction _RightsFailedAction = ERightsAction.Default;

        protected bool _FirstPaint = true;

        public ManagedToolStripTextBox()
            : base()
        {
            // An empty list from the start, so the designer can add the configured right IDs to it
            // and RightsChanged never sees null unless NeededRights is set to null.
            _NeededRights = new List<int>();
        }

        [VersionControl("2006-06-06", EDeveloper.RenéSchiller, EChanges.Erweitert, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        
        protected override void OnPaint(PaintEventArgs e)
        {
            // Manager wiring on the first paint only, outside the designer; it needs the owner
            // found through the tool strip.
            if (_FirstPaint & !DesignMode)
            {
                // Set before the attribute is read, so a failing wiring is not retried on every
                // repaint.
                _FirstPaint = false;

                // The false argument limits the lookup to attributes declared on this method
                // itself.
                ControlManagerAttribute[] cm = (ControlManagerAttribute[])System.Reflection.MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);

                if (cm.Length > 0)
                {
                    // Only the first attribute found is used; if the attribute is removed from
                    // OnPaint, cm is empty and no managers are wired.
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

        /// <summary>
        /// Content makes the designer write out the list's items instead of assigning a new list.
        /// </summary>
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
            // Requires a rights manager; -1 per-control actions defer to the manager's defaults.
            if (_rManager.HaveRights(_NeededRights))
            {
                // Example: with RightsOkayAction at Default and the manager's okay action set to
                // Enable, a box that was disabled becomes editable again; a per-control Show would
                // only make it visible and leave it disabled.
                RightsAction = _RightsOkayAction == ERightsAction.Default ? _rManager.RightsOkayAction : _RightsOkayAction;
            }
            else
            {
                RightsAction = _RightsFailedAction == ERightsAction.Default ? _rManager.RightsFailedAction : _RightsFailedAction;
            }
        }

        /// <summary>
        /// Enable and Disable change only Enabled, Show and Hide change only Visible; other values
        /// do nothing.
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

        [VersionControl("2006-03-23", EDeveloper.RenéSchiller, EChanges.Erweitert, "Es darf keine kleinere TextID als -1 geben")]
        [DefaultValue(0)]
        public int TextID
        {
            set
            {
                // IDs below -1 become -1. Setting TextID replaces whatever the user typed with the
                // translated text.
                if (value < -1)
                    _tID = -1;
                else
                    _tID = value;

                // Only IDs of 0 and up fetch text. Here value always equals _tID, because clamping
                // can only produce -1.
                if (_lManager != null && _tID > -1)
                    Text = _lManager.GetText(value);
            }
            get { return _tID; }
        }

        /// <summary>
        /// Requires a language manager while the ID is 0 or higher; this also overwrites the box's
        /// current contents.
        /// </summary>
        public void LanguageChanged(Language Language)
        {
            // Setting TextID to -1 is how typed input is kept across language changes.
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
            // StyleManager returns _sManager directly, so calling StyleChanged before a style
            // manager is set throws a NullReferenceException.
            StyleManager.ApplyStyle(this);
        }

        #endregion

    }
}
