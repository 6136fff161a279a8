/*
 * Extends the WinForms StatusStrip with manager hooks for localized text, rights-based enabling or
 * hiding, and styling. At run time OnCreateControl passes the strip to the ControlManager
 * attribute found on that method, and the LanguageManager, RightsManager and StyleManager then
 * drive it through LanguageChanged, RightsChanged and StyleChanged. Setters for Text, Visible and
 * Enabled, and Dispose, are marshaled with Invoke to the handle's owning thread.
 */
using System.ComponentModel;
using System.Collections.Generic;
using MILATIA.Security;
using MILATIA.Globalization;
using MILATIA;
using MILATIA.Design;
using System.Drawing;
using System.Windows.Forms;

namespace MILATIA.Windows.Forms.Controls
{
    /// <summary>
    /// Uses the StatusStrip toolbox icon and keeps the control visible in the toolbox.
    /// </summary>
    [ToolboxBitmap(typeof(StatusStrip)),ToolboxItem(true)]
    public class ManagedStatusStrip : StatusStrip, IManagedControl
    {
        /// <summary>
        /// Text ID for the strip. -1 turns managed text off; 0 and up are looked up.
        /// </summary>
        protected int _tID;
        protected LanguageManager _lManager;
        protected RightsManager _rManager;
        protected StyleManager _sManager;
        /// <summary>
        /// Rights the user needs, passed whole to HaveRights. Never null after construction unless
        /// it is replaced through the setter.
        /// </summary>
        protected List<int> _NeededRights;

        /// <summary>
        /// Per-control actions, where undefined means the RightsManager's default applies.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.undefined;
        protected ERightsAction _RightsFailedAction = ERightsAction.undefined;


        public ManagedStatusStrip()
            : base()
        {
            _NeededRights = new List<int>();
        }

        [VersionControl("2006-06-06", EDeveloper.BENR, EChanges.Changed, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // At design time the method returns after the base call, leaving the managers
            // unattached.
            if (DesignMode)
                return;
            // Because GetCurrentMethod yields this override, the ControlManager attribute declared
            // on it is the one applied.
            ControlManagerAttribute[] Attrib = (ControlManagerAttribute[])System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
            if (Attrib.Length > 0)
                Attrib[0].OnCreateOwnerControl(this);
        }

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

        [DefaultValue(ERightsAction.undefined)]
        public ERightsAction RightsFailedAction
        {
            get { return _RightsFailedAction; }
            set { _RightsFailedAction = value; }
        }

        [DefaultValue(ERightsAction.undefined)]
        public ERightsAction RightsOkayAction
        {
            get { return _RightsOkayAction; }
            set { _RightsOkayAction = value; }
        }

        public void RightsChanged()
        {
            // Example: the check fails, _RightsFailedAction is undefined, and the manager's
            // RightsFailedAction is disable, so the strip ends up with Enabled = false. _rManager
            // must be assigned before the managers call this.
            if (_rManager.HaveRights(_NeededRights))
                this.RightsAction = _RightsOkayAction == ERightsAction.undefined ? _rManager.RightsOkayAction : _RightsOkayAction;
            else
                this.RightsAction = _RightsFailedAction == ERightsAction.undefined ? _rManager.RightsFailedAction : _RightsFailedAction;
        }

        /// <summary>
        /// No getter. Each handled value sets exactly one of Enabled or Visible, and anything else
        /// is ignored.
        /// </summary>
        public ERightsAction RightsAction
        {
            set
            {
                switch (value)
                {
                    case ERightsAction.enable:
                        Enabled = true;
                        break;
                    case ERightsAction.disable:
                        Enabled = false;
                        break;
                    case ERightsAction.visible:
                        Visible = true;
                        break;
                    case ERightsAction.unvisible:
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

        [VersionControl("2006-03-23", EDeveloper.BENR, EChanges.Changed, "Es darf keine kleinere TextID als -1 geben")]
        [DefaultValue(0)]
        public int TextID
        {
            get { return _tID; }
            set
            {
                // Anything under -1 is stored as -1 with no lookup. For example, 4 is kept and,
                // when _lManager exists, Text is set from the lookup immediately.
                if (value < -1) _tID = -1; else _tID = value;
                if (_lManager != null && _tID > -1) this.Text = _lManager.GetText(value);
            }
        }

        public void LanguageChanged(Language Language)
        {
            // Language is unused here; the stored ID is resolved again, and _lManager must be
            // present when _tID is 0 or more.
            if (_tID > -1)
                this.Text = _lManager.GetText(_tID);
        }

        [DefaultValue(null)]
        public StyleManager StyleManager
        {
            get { return _sManager; }
            set { _sManager = value; }
        }

        /// <summary>
        /// As an override, this routes every Text assignment through InvokeText, whatever the
        /// reference type.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { InvokeText(value); }
        }

        protected virtual void InvokeText(string text)
        {
            // Off the UI thread, Invoke calls this method again on the owning thread and waits for
            // it to finish.
            if (this.InvokeRequired)
                this.Invoke(new NormStringDelegate(InvokeText), text);
            else
                base.Text = text;
        }

        /// <summary>
        /// Hiding with new means a StatusStrip-typed reference sets base.Visible without
        /// marshaling.
        /// </summary>
        new public bool Visible
        {
            get { return base.Visible; }
            set { InvokeVisible(value); }
        }

        protected virtual void InvokeVisible(bool visible)
        {
            if (this.InvokeRequired)
                this.Invoke(new NormGenericDelegate<bool>(InvokeVisible), visible);
            else
                base.Visible = visible;
        }

        new public bool Enabled
        {
            get { return base.Enabled; }
            set { InvokeEnabled(value); }
        }

        protected virtual void InvokeEnabled(bool enabled)
        {
            if (this.InvokeRequired)
                this.Invoke(new NormGenericDelegate<bool>(InvokeEnabled), enabled);
            else
                base.Enabled = enabled;
        }

        protected override void Dispose(bool disposing)
        {
            // Dispose is moved to the owning thread, since the base call destroys the handle.
            if (this.InvokeRequired)
                this.Invoke(new NormGenericDelegate<bool>(Dispose), disposing);
            else
                base.Dispose(disposing);
        }

        /// <summary>
        /// Passes the strip to StyleManager, which must already be set.
        /// </summary>
        public void StyleChanged()
        {
            this.StyleManager.ApplyStyle(this);
        }
    }
}
