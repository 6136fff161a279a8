/*
 * A TextBox whose text, rights state and look are driven by language, rights and style managers,
 * with its mutating members forced onto the UI thread. The first handle creation at run time hands
 * the box, together with the ControlManagerAttribute on OnCreateControl, to that attribute's
 * OnCreateOwnerControl. Managers then call RightsChanged, LanguageChanged and StyleChanged to
 * update it. Text, AppendText, Visible, Enabled and Dispose check InvokeRequired and re-run
 * themselves through Control.Invoke when called off the UI thread.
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
    [ToolboxBitmap(typeof(TextBox))]
    public class ManagedTextBox : TextBox, IManagedControl
    {
        /// <summary>
        /// Text key; values below -1 never get stored, and -1 switches language lookup off for this
        /// box.
        /// </summary>
        protected int _tID = 0;
        protected LanguageManager _lManager = null;
        protected RightsManager _rManager = null;
        protected StyleManager _sManager = null;
        /// <summary>
        /// Rights ids passed as a whole to HaveRights; the constructor sets it to an empty list.
        /// </summary>
        protected List<int> _NeededRights = null;
        /// <summary>
        /// Default here means the RightsManager's own action of the matching kind is used instead.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.Default;
        protected ERightsAction _RightsFailedAction = ERightsAction.Default;

        public ManagedTextBox()
        {
            _NeededRights = new List<int>();
        }

        /// <summary>
        /// Reflection finds the attribute on this method, not on an override, so the Use...Manager
        /// flags below decide what the hookup gets. It is skipped in design mode.
        /// </summary>
        [VersionControl("2006-06-06", EDeveloper.ms, EChanges.chg, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (DesignMode)
            {
                return;
            }

            ControlManagerAttribute[] ManagerAttributes = (ControlManagerAttribute[])MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);

            if (ManagerAttributes.Length != 0)
            {
                ManagerAttributes[0].OnCreateOwnerControl(this);
            }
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
        /// The designer serializes the list's contents rather than a new list reference.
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
        /// A null RightsManager fails here, because it is used unchecked. Example: the box's
        /// RightsOkayAction is Disable and HaveRights succeeds, so Enabled becomes false regardless
        /// of the manager's own RightsOkayAction.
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
        /// Only the four named actions change anything; Default and any other value are ignored.
        /// Enable/Disable touch Enabled alone and Show/Hide touch Visible alone.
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
        /// Example: setting 12 with a LanguageManager present replaces the box's Text with
        /// GetText(12), overwriting what the user typed. Setting -3 stores -1 and leaves Text
        /// unchanged.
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
        /// Ignores its Language argument and re-reads the stored id from the LanguageManager, which
        /// therefore must be set whenever TextID is 0 or more.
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

        #endregion Styles

        /// <summary>
        /// Hides TextBoxBase.AppendText instead of overriding it, so only calls through a
        /// ManagedTextBox reference are marshaled. Invoke waits until the text has been appended.
        /// </summary>
        [VersionControl("2007-08-02", EDeveloper.fs, EChanges.add, "")]
        public void AppendText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new NormGenericDelegate<string>(AppendText), new object[] { text });
                return;
            }

            base.AppendText(text);
        }

        #region Invokes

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
        /// A call off the UI thread is replayed through Invoke, which blocks. On the replay
        /// InvokeRequired is false, so base.Text is set exactly once.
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

        /// <summary>
        /// Hides the inherited Visible; callers holding a TextBox or Control reference bypass the
        /// marshaling.
        /// </summary>
        public bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                InvokeVisible(value);
            }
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

        /// <summary>
        /// Hides the inherited Enabled, like Visible above; RightsAction uses this version.
        /// </summary>
        public bool Enabled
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
        #region Standard-Funktionen
        /// <summary>
        /// A cross-thread Dispose is replayed on the UI thread with the same flag before
        /// base.Dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (InvokeRequired)
            {
                Invoke(new NormGenericDelegate<bool>(Dispose), new object[] { disposing });
                return;
            }

            base.Dispose(disposing);
        }
        #endregion 

        #region Events behandeln
        /// <summary>
        /// StyleManager must be set; ApplyStyle receives this box.
        /// </summary>
        public void StyleChanged()
        {
            StyleManager.ApplyStyle(this);
        }
        #endregion
    }
}
