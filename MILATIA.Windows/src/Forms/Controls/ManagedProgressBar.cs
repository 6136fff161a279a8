using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MILATIA.Security;
using MILATIA.Globalization;
using MILATIA.Design;

namespace MILATIA.Windows.Forms.Controls
{
    /// <summary>
    /// Progress bar that takes its managers through the ControlManager attribute once its handle is
    /// created, and marshals Value, Text, Visible, Enabled and Dispose to the UI thread, so
    /// background work can report progress directly.
    /// </summary>
    public class ManagedProgressBar : ProgressBar, IManagedControl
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

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the ManagedProgressBar class.
        /// </summary>
        public ManagedProgressBar()
        {
            _NeededRights = new List<int>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Occurs when created the control.
        /// </summary>
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        [VersionControl("2006-06-06", EDeveloper.AnyEnSa, EChanges.Interface, "Vereinfachung der Manager-Verwaltung")]
        protected override void OnCreateControl()
        {
            // Base creation runs first, so the handle exists before the managers are attached.
            base.OnCreateControl();

            // In the designer no managers are attached, so design-time rendering does not depend
            // on them.
            if (this.DesignMode == true)
            {
                return;
            }
            // The ControlManager attribute on this method decides which managers are taken over;
            // editing that attribute changes the hookup without code changes.
            System.Reflection.MemberInfo mi = System.Reflection.MethodBase.GetCurrentMethod();
            if (mi.GetCustomAttributes(typeof(ControlManagerAttribute), false).Length > 0)
            {
                ((ControlManagerAttribute)mi.GetCustomAttributes(typeof(ControlManagerAttribute), false)[0]).OnCreateOwnerControl(this);
            }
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
            set { _RightsFailedAction = value; }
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
        public void RightsChanged()
        {
            // Needs a rights manager; with none assigned this throws. What an empty NeededRights
            // list means is up to HaveRights.
            if (_rManager.HaveRights(_NeededRights) == true)
            {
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
            set
            {
                // Only the four listed actions have an effect; any other value, including -1,
                // leaves the bar unchanged.
                switch (value)
                {
                    case ERightsAction.NoPermission_Enable:
                        this.Enabled = true;
                        break;
                    case ERightsAction.NoPermission_Disable:
                        this.Enabled = false;
                        break;
                    case ERightsAction.NoPermission_Visible:
                        this.Visible = true;
                        break;
                    case ERightsAction.NoPermission_Invisible:
                        this.Visible = false;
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
            // The Language argument is not used; the language manager must be set whenever TextID
            // is 0 or more.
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

        #region Value

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public new int Value
        {
            // Hidden with new, so only calls through this type are marshalled; Increment and
            // PerformStep are not.
            get
            {
                return base.Value;
            }
            set
            {
                InvokeValue(value);
            }
        }

        /// <summary>
        /// Invokes the value.
        /// </summary>
        /// <param name="value">The value of the element.</param>
        protected virtual void InvokeValue(int value)
        {
            // Invoke blocks the worker until the UI thread has applied the value, so progress
            // updates keep their order but cost a round trip each.
            if (this.InvokeRequired)
            {
                this.Invoke(new NormGenericDelegate<int>(InvokeValue), value);
            }
            else
            {
                // ProgressBar throws for a value outside Minimum..Maximum; after Invoke that
                // exception is raised in the calling thread.
                base.Value = value;
            }
        }

        #endregion

        #region Text

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value></value>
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
        /// Invokes the text.
        /// </summary>
        /// <param name="text">The text.</param>
        protected virtual void InvokeText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormStringDelegate(InvokeText), text);
            }
            else
            {
                base.Text = text;
            }
        }

        #endregion

        #region Visible

        /// <summary>
        /// Gets or sets the visible.
        /// </summary>
        /// <value>The visible.</value>
        public new bool Visible
        {
            // Declared with new, not override: the marshalling only runs when the member is
            // reached through this type.
            get
            {
                return base.Visible;
            }
            set
            {
                InvokeVisible(value);
            }
        }

        /// <summary>
        /// Invokes the visible.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        protected virtual void InvokeVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormGenericDelegate<bool>(InvokeVisible), visible);
            }
            else
            {
                base.Visible = visible;
            }
        }

        #endregion

        #region Enabled

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ManagedProgressBar"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public new bool Enabled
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

        /// <summary>
        /// Invokes the enabled.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        protected virtual void InvokeEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormGenericDelegate<bool>(InvokeEnabled), enabled);
            }
            else
            {
                base.Enabled = enabled;
            }
        }

        #endregion

        #region Dispose(bool disposing)

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposal runs on the thread that owns the handle; the call through Invoke re-enters
            // this method there.
            if (this.InvokeRequired)
            {
                this.Invoke(new NormGenericDelegate<bool>(Dispose), disposing);
                return;
            }
            base.Dispose(disposing);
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
