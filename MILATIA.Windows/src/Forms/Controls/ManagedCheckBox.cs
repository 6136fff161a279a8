/*
 * Check box that joins the language, rights and style managers and routes its Text, Visible and
 * Enabled writes onto the UI thread. When created outside the designer, it passes itself to the
 * ControlManagerAttribute on its OnCreateControl override. From then on, RightsChanged turns the
 * rights result into a RightsAction, LanguageChanged refreshes Text from TextID, and StyleChanged
 * delegates styling to the style manager.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using MILATIA.Globalization;
using MILATIA.Security;
using MILATIA.Design;

namespace MILATIA.Windows.Forms.Controls
{
    [ToolboxBitmap(typeof(CheckBox))]
    [Browsable(true)]
    public class ManagedCheckBox : CheckBox, IManagedControl
    {
        #region Properties

        /// <summary>
        /// Identifier for the translated text; -1 switches lookup off, and the default 0 is looked
        /// up like any other identifier.
        /// </summary>
        protected int _tID;
        protected LanguageManager _lManager;
        protected RightsManager _rManager;
        protected StyleManager _sManager;
        protected List<int> _NeededRights;
        /// <summary>
        /// Left at None, RightsChanged falls back to the rights manager's RightsOkayAction.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.None;
        /// <summary>
        /// Likewise, None defers to the manager's RightsFailedAction.
        /// </summary>
        protected ERightsAction _RightsFailedAction = ERightsAction.None;  

        public ManagedCheckBox()
        {
            _NeededRights = new List<int>();
        }

        #endregion

        #region Initialize Control

        [VersionControl("2006-06-06", EDeveloper.Widmann, EChanges.EnhancedCapability, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Skipped in the designer, so design-time instances never reach the manager attribute.
            if (DesignMode)
                return;

            // The attribute is read by reflection from this executing method, ignoring inherited
            // ones; only the first one found is handed the control.
            ControlManagerAttribute[] cmaCollection = (ControlManagerAttribute[])MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
            if (cmaCollection.Length > 0)
                cmaCollection[0].OnCreateOwnerControl(this);
        }

        #endregion

        #region RightsManager

        [System.ComponentModel.DefaultValue(null)]
        public RightsManager RightsManager
        {
            get { return _rManager; }
            set { _rManager = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public List<int> NeededRights
        {
            get { return _NeededRights; }
            set { _NeededRights = value; }
        }

        [System.ComponentModel.DefaultValue(ERightsAction.None)]
        public ERightsAction RightsFailedAction
        {
            get { return _RightsFailedAction; }
            set { _RightsFailedAction = value; }
        }

        [System.ComponentModel.DefaultValue(ERightsAction.None)]
        public ERightsAction RightsOkayAction
        {
            get { return _RightsOkayAction; }
            set { _RightsOkayAction = value; }
        }

        public void RightsChanged()
        {
            // Needs RightsManager set. Example: the check fails and RightsFailedAction is Hidden,
            // so Visible becomes false regardless of the manager's default.
            if (_rManager.HaveRights(_NeededRights))
                RightsAction = _RightsOkayAction == ERightsAction.None ? _rManager.RightsOkayAction : _RightsOkayAction;
            else
                RightsAction = _RightsFailedAction == ERightsAction.None ? _rManager.RightsFailedAction : _RightsFailedAction;
        }

        /// <summary>
        /// Only four values have an effect: Enable and Disable set Enabled, and Visible and Hidden
        /// set Visible; None or any other value is ignored.
        /// </summary>
        public ERightsAction RightsAction
        {
            set
            {
                switch (value)
                {
                    case ERightsAction.Enable: Enabled = true;
                        break;
                    case ERightsAction.Disable: Enabled = false;
                        break;
                    case ERightsAction.Visible: Visible = true;
                        break;
                    case ERightsAction.Hidden: Visible = false;
                        break;
                }
            }
        }

        #endregion

        #region LanguageManager

        [System.ComponentModel.DefaultValue(null)]
        public LanguageManager LanguageManager
        {
            get { return _lManager; }
            set { _lManager = value; }
        }

        /// <summary>
        /// Anything below -1 clamps to -1, so -3 and -1 both mean no text. Any identifier from 0
        /// upward replaces Text at once when a language manager is present, and it is kept for
        /// later language changes.
        /// </summary>
        [VersionControl("2006-03-23", EDeveloper.Widmann, EChanges.Modified, "Es darf keine kleinere TextID als -1 geben")]
        [System.ComponentModel.DefaultValue(0)]
        public int TextID
        {
            get { return _tID; }
            set
            {
                if (value < -1)
                    _tID = -1;
                else
                    _tID = value;

                if (_lManager != null && _tID > -1)
                    Text = _lManager.GetText(value);
            }
        }

        /// <summary>
        /// Ignores its parameter and asks the manager again for the stored identifier, doing
        /// nothing without a manager or at -1.
        /// </summary>
        public void LanguageChanged(Language Language)
        {
            if (_tID > -1 && _lManager != null)
                Text = _lManager.GetText(_tID);
        }

        #endregion

        #region StyleManager

        [System.ComponentModel.DefaultValue(null)]
        public StyleManager StyleManager
        {
            get { return _sManager; }
            set { _sManager = value; }
        }

        #endregion

        #region Control.Text

        public override string Text
        {
            get { return base.Text; }
            set { InvokeText(value); }
        }

        /// <summary>
        /// From another thread, this re-enters itself through a blocking Invoke, so this method
        /// writes the base Text only on the owning thread.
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

        #endregion

        #region Control.Visible

        /// <summary>
        /// Hidden with new rather than overridden, so Control-typed callers bypass the marshaling.
        /// </summary>
        public new bool Visible
        {
            get { return base.Visible; }
            set { InvokeVisible(value); }
        }

        protected virtual void InvokeVisible(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new NormGenericDelegate<bool>(InvokeVisible), new object[] { visible } );
                return;
            }

            base.Visible = visible;
        }

        #endregion

        #region Control.Enabled

        public new bool Enabled
        {
            get { return base.Enabled; }
            set { InvokeEnabled(value); }
        }

        /// <summary>
        /// Same pattern as InvokeText; RightsAction relies on it when rights change on a worker
        /// thread.
        /// </summary>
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

        #region Control.Dispose

        /// <summary>
        /// Called from a non-UI thread, Dispose calls itself through Invoke, and the base disposal
        /// then runs on the owning thread.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(InvokeRequired)
                Invoke(new NormGenericDelegate<bool>(Dispose),  new object[]{ disposing }  );
            else
                base.Dispose(disposing);
        }

        #endregion

        #region IManagedControl Member

        /// <summary>
        /// StyleManager must be set; it receives this control to style.
        /// </summary>
        public void StyleChanged()
        {
            StyleManager.ApplyStyle(this);
        }

        #endregion
    }
}
