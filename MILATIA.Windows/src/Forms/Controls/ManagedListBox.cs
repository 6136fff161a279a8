/*
 * A ListBox whose text, enabled/visible state and style are set by outside language, rights and
 * style managers. When the control is created at run time, OnCreateControl reads the
 * ControlManager attribute placed on that override and hands the control to it. RightsChanged asks
 * the rights manager whether the needed rights are held and picks the okay or failed action. A
 * per-control Undefined action falls back to the manager's own, and the RightsAction setter turns
 * the result into Enabled or Visible. Text, Visible, Enabled and Dispose run themselves again
 * through Invoke when called off the thread that owns the handle.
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
    [ToolboxBitmap(typeof(ListBox))]
    public class ManagedListBox : System.Windows.Forms.ListBox, IManagedControl
    {
        #region Protected Variables
        /// <summary>
        /// Text ID looked up in the language manager. The setter keeps it at -1 or above, and -1
        /// means no text is loaded; the default 0 does load text.
        /// </summary>
        protected int _tID = 0;
        protected LanguageManager _lManager = null;
        protected RightsManager _rManager = null;
        protected StyleManager _sManager = null;
        /// <summary>
        /// Right IDs passed to the rights manager's HaveRights. The list is created empty in the
        /// constructor, so the designer can fill it as serialized content.
        /// </summary>
        protected List<int> _NeededRights = null;
        /// <summary>
        /// Undefined in either action field means the rights manager's own action is used instead.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.Undefined;
        protected ERightsAction _RightsFailedAction = ERightsAction.Undefined;
        #endregion

        #region Constructors
        public ManagedListBox()
            : base()
        {
            _NeededRights = new List<int>();
        }
        #endregion

        #region Overrides
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        [VersionControl("2006-06-06", EDeveloper.Bjoern, EChanges.Update, "Vereinfachung der Manager-Verwaltung")]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Skipped in the designer, so the manager setup only happens at run time.
            if (DesignMode) return;

            // GetCurrentMethod returns this override, so the flags read are the ones in the
            // attribute just above it, even when a subclass calls into this method.
            ControlManagerAttribute[] clmAttributes = (ControlManagerAttribute[])System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
            if (clmAttributes.Length > 0)
            {
                clmAttributes[0].OnCreateOwnerControl(this);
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
        /// Example: HaveRights returns true, RightsOkayAction is Undefined and the manager's
        /// RightsOkayAction is Hide, so Visible becomes false.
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
        /// Write-only. Values other than the four listed, such as Undefined, change nothing. Each
        /// case goes through the Enabled or Visible wrappers, so it reaches the owning thread.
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
                // Example: setting -5 stores -1 and loads no text; setting 3 stores 3 and, with a
                // language manager present, loads text 3.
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
        /// Reloads the text for the stored ID after a language switch and does nothing when the ID
        /// is -1. The Language argument is not read.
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
        /// Text is overridden, but Visible and Enabled are hidden with new. Code that sets Visible
        /// or Enabled through a plain Control reference goes straight to the base and skips the
        /// wrappers.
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
                // From another thread, this re-enters the method on the handle's owning thread and
                // returns. Invoke blocks until the text is set.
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

        #endregion

        #region Overrides
        protected override void Dispose(bool disposing)
        {
            if (InvokeRequired)
            {
                // Dispose is marshalled the same way, so the base disposal runs on the owning
                // thread.
                Invoke(new NormGenericDelegate<bool>(Dispose), new object[] { disposing });
                return;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region IManagedControl Members

        /// <summary>
        /// Passes this control to the style manager's ApplyStyle. The StyleManager property must be
        /// set first.
        /// </summary>
        public void StyleChanged()
        {
            StyleManager.ApplyStyle(this);
        }

        #endregion
    }
}
