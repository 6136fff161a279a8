/*
 * Tab page control for UltraTabControl that joins the language, rights and style managers and
 * moves its Text, Visible and Enabled writes to the UI thread. Created outside the designer, it
 * passes itself to the ControlManagerAttribute on its OnCreateControl override. RightsChanged
 * drives RightsAction. TextID and LanguageChanged load translated text into the page and copy it
 * onto the page's Tab, when one exists, so the tab header shows it too, and StyleChanged lets the
 * style manager restyle the page.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using MILATIA.Globalization;
using MILATIA.Security;
using MILATIA.Design;

using Infragistics.Win.UltraWinTabControl;

namespace MILATIA.Windows.Forms.InfragisticsControls
{
    public class ManagedUltraTabPageControl : UltraTabPageControl, IManagedControl
    {
        protected LanguageManager _lManager;
        protected RightsManager _rManager;
        protected StyleManager _sManager;
        protected List<int> _NeededRights;
        /// <summary>
        /// Starts at -1, matching DefaultValue(-1), so no text is looked up until a TextID is
        /// assigned.
        /// </summary>
        protected int _tID = -1;
        protected ERightsAction _RightsOkayAction = ERightsAction.None;
        /// <summary>
        /// None on either action defers to the rights manager's matching default.
        /// </summary>
        protected ERightsAction _RightsFailedAction = ERightsAction.None;

        public ManagedUltraTabPageControl()
        {
            _NeededRights = new List<int>();
        }

        #region Initialize Control

        [VersionControl("2006-06-06", EDeveloper.Widmann, EChanges.EnhancedCapability, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            
            // No managers are attached while the designer hosts the page.
            if (DesignMode)
                return;

            // Reads the ControlManagerAttribute on this executing override by reflection and
            // passes the page to the first one found.
            ControlManagerAttribute[] cmaCollection = (ControlManagerAttribute[])MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
            if(cmaCollection.Length > 0)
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
            // Requires RightsManager. Example: rights are granted and the page's own
            // RightsOkayAction is Visible, so Visible becomes true whatever the manager's default.
            if (_rManager.HaveRights(_NeededRights))
                RightsAction = _RightsOkayAction == ERightsAction.None ? _rManager.RightsOkayAction : _RightsOkayAction;
            else
                RightsAction = _RightsFailedAction == ERightsAction.None ? _rManager.RightsFailedAction : _RightsFailedAction;
        }

        /// <summary>
        /// Enable and Disable write Enabled, and Visible and Hidden write Visible; None and any
        /// other value change nothing.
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
        /// Clamps anything below -1 to -1. With a manager, TextID = 4 sets Text to GetText(4) and
        /// then copies that Text onto Tab; the copy is skipped while Tab is null.
        /// </summary>
        [VersionControl("2006-03-23", EDeveloper.Widmann, EChanges.Modified, "Es darf keine kleinere TextID als -1 geben")]
        [System.ComponentModel.DefaultValue(-1)]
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
                {
                    Text = _lManager.GetText(value);
                    if (Tab != null)
                        Tab.Text = Text;
                }
            }
        }

        /// <summary>
        /// Ignores the Language argument; it reloads the stored identifier's text and mirrors it to
        /// Tab, skipping all of it without a manager or at -1.
        /// </summary>
        public void LanguageChanged(Language Language)
        {
            if (_tID > -1 && _lManager != null)
            {
                Text = _lManager.GetText(_tID);
                if (Tab != null)
                    Tab.Text = Text;
            }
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
        /// Re-enters itself on the UI thread through a blocking Invoke when needed; only that pass
        /// writes base.Text.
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
        /// Hidden with new, so Control-typed callers reach the base setter without marshaling.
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
                Invoke(new NormGenericDelegate<bool>(InvokeVisible), new object[] { visible });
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
        /// RightsAction's Enabled writes come through here and are moved to the owning thread when
        /// required.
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
        /// The delegate is bound to base.Dispose, which a C# base-access delegate calls
        /// non-virtually. From another thread, the base disposal therefore runs on the UI thread
        /// without passing through this override again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(InvokeRequired)
                Invoke(new NormGenericDelegate<bool>(base.Dispose), new object[]{ disposing });
            else
                base.Dispose(disposing);
        }

        #endregion

        #region IManagedControl Member

        public void StyleChanged()
        {
            // Needs StyleManager set; the page hands itself to ApplyStyle.
            StyleManager.ApplyStyle(this);
        }

        #endregion
    }
}
