using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MILATIA.Security;
using MILATIA.Globalization;
using MILATIA.Design;
using System.Drawing;

namespace MILATIA.Windows.Forms.Controls
{
    /// <summary>
    /// Menu item that applies the language, rights and style managers of its parent on first paint;
    /// unlike the controls, it sets Text, Enabled and Available directly with no marshalling to the
    /// UI thread.
    /// </summary>
    [ToolboxBitmap(typeof(ToolStripMenuItem))]
    public class ManagedMenueItem : ToolStripMenuItem, IManagedControl
    {
        #region Variables

        protected int _tID;

        protected LanguageManager _lManager;
        protected RightsManager _rManager;
        protected StyleManager _sManager;

        protected List<int> _NeededRights;
        /// <summary>
        /// -1 means "not set here": RightsChanged then falls back to the rights manager's action
        /// for this outcome.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.Default;
        protected ERightsAction _RightsFailedAction = ERightsAction.Default;

        /// <summary>
        /// Guards the one-time manager hookup, because a ToolStripItem has no OnCreateControl and
        /// OnPaint runs on every repaint.
        /// </summary>
        protected bool _FirstPaint = true;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the ManagedMenueItem class.
        /// </summary>
        public ManagedMenueItem()
        {
            _NeededRights = new List<int>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Occurs when painting the item.
        /// </summary>
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        [VersionControl("2006-06-06", EDeveloper.AnyEnSa, EChanges.Interface, "Vereinfachung der Manager-Verwaltung")]
        protected override void OnPaint(PaintEventArgs e)
        {
            // create the parent managers
            if (_FirstPaint == true && this.DesignMode == false)
            {
                // Cleared before the hookup runs, so a failing hookup is not retried on the next
                // paint.
                _FirstPaint = false;
                // The ControlManager attribute on this method decides which managers are taken
                // over from the parent; editing that attribute changes the hookup without code
                // changes.
                System.Reflection.MemberInfo mi = System.Reflection.MethodBase.GetCurrentMethod();
                if (mi.GetCustomAttributes(typeof(ControlManagerAttribute), false).Length > 0)
                {
                    ((ControlManagerAttribute)mi.GetCustomAttributes(typeof(ControlManagerAttribute), false)[0]).OnCreateOwnerControl(this, ParentFinder.FindParentFromToolStripItem(this));
                }
            }

            // Base painting runs after the hookup, so a text set by the language manager can
            // appear in the same paint.
            base.OnPaint(e);
        }

        #endregion

        #region Properties

        #region RightsManager

        /// <summary>
        /// Gets or sets the rights manager.
        /// </summary>
        /// <value>The rights manager.</value>
        [DefaultValue(null)]
        public RightsManager RightsManager
        {
            get { return _rManager; }
            set { _rManager = value; }
        }

        #endregion

        #region NeededRights

        /// <summary>
        /// Gets or sets the needed rights.
        /// </summary>
        /// <value>The needed rights.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<int> NeededRights
        {
            get { return _NeededRights; }
            set { _NeededRights = value; }
        }

        #endregion

        #region RightsFailedAction

        /// <summary>
        /// Gets or sets the rights failed action.
        /// </summary>
        /// <value>The rights failed action.</value>
        [DefaultValue(ERightsAction.Default)]
        public ERightsAction RightsFailedAction
        {
            get { return _RightsFailedAction; }
            set { _RightsFailedAction = value;  }
        }

        #endregion

        #region RightsOkayAction

        /// <summary>
        /// Gets or sets the rights okay action.
        /// </summary>
        /// <value>The rights okay action.</value>
        [DefaultValue(ERightsAction.Default)]
        public ERightsAction RightsOkayAction
        {
            get { return _RightsOkayAction; }
            set { _RightsOkayAction = value; }
        }

        #endregion

        #region RightsChanged()

        /// <summary>
        /// Will be called if the needed rights changed.
        /// </summary>
        public virtual void RightsChanged()
        {
            // Needs a rights manager; with none assigned this throws. What an empty NeededRights
            // list means is up to HaveRights.
            if (_rManager.HaveRights(_NeededRights) == true)
            {
                // A per-item action of -1 defers to the manager-wide default.
                if (_RightsOkayAction == ERightsAction.Default)
                    this.RightsAction = _rManager.RightsOkayAction;
                else
                    this.RightsAction = _RightsOkayAction;
            }
            else
            {
                if (_RightsFailedAction == ERightsAction.Default)
                    this.RightsAction = _rManager.RightsFailedAction;
                else
                    this.RightsAction = _RightsFailedAction;
            }
        }

        #endregion

        #region RightsAction

        /// <summary>
        /// Sets the rights action.
        /// </summary>
        /// <value>The rights action.</value>
        public ERightsAction RightsAction
        {
            // Only the four listed actions have an effect; any other value, including -1, leaves
            // the item unchanged.
            set
            {
                switch (value)
                {
                    case ERightsAction.NoPermission_Enable:
                        this.Enabled = true;
                        break;
                    case ERightsAction.NoPermission_Disable:
                        this.Enabled = false;
                        break;
                    case ERightsAction.NoPermission_Visible:
                        // Available is used instead of Visible, because Visible on a ToolStripItem
                        // also depends on the owner being shown, while Available records the
                        // item's own state.
                        this.Available = true;
                        break;
                    case ERightsAction.NoPermission_Invisible:
                        this.Available = false;
                        break;
                }
            }
        }

        #endregion

        #region LanguageManager

        /// <summary>
        /// Gets or sets the language manager.
        /// </summary>
        /// <value>The language manager.</value>
        [DefaultValue(null)]
        public LanguageManager LanguageManager
        {
            get { return _lManager; }
            set { _lManager = value; }
        }

        #endregion

        #region TextID

        /// <summary>
        /// Gets or sets the text ID.
        /// </summary>
        /// <value>The text ID.</value>
        [DefaultValue(0)]
        [VersionControl("2006-03-23", EDeveloper.AnyEnSa, EChanges.Performance, "Es darf keine kleinere TextID als -1 geben")]
        public int TextID
        {
            get { return _tID; }
            set 
            {
                // Values below -1 are clamped to -1, so -1 stays the only "no text" marker; for
                // example -5 is stored as -1.
                if (value < -1)
                    _tID = -1;
                else
                    _tID = value;

                // Text is looked up only once a language manager is set; an ID set earlier is
                // applied later by LanguageChanged.
                if (_lManager != null && _tID > -1)
                    this.Text = _lManager.GetText(value);
            }
        }

        #endregion

        #region LanguageChanged()

        /// <summary>
        /// Languages the changed.
        /// </summary>
        /// <param name="Language">The language.</param>
        public void LanguageChanged(Language Language)
        {
            // The Language argument is not used; the text is looked up again through the language
            // manager, which must be set whenever TextID is 0 or more.
            if (_tID > -1)
                this.Text = _lManager.GetText(_tID);
        }

        #endregion

        #region StyleManager

        /// <summary>
        /// Gets or sets the style manager.
        /// </summary>
        /// <value>The style manager.</value>
        [DefaultValue(null)]
        public StyleManager StyleManager
        {
            get { return _sManager; }
            set { _sManager = value; }
        }

        #endregion

        #region StyleChanged()

        /// <summary>
        /// Occurs when the style changed.
        /// </summary>
        public void StyleChanged()
        {
            // Throws if no style manager has been assigned.
            this.StyleManager.ApplyStyle(this);
        }

        #endregion

        #endregion
    }
}
