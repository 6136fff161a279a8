/*
 * Wraps an Infragistics explorer-bar container so that it takes part in the program's language,
 * rights and style handling and can be changed from worker threads. When the control is created
 * outside the designer, OnCreateControl reads the ControlManagerAttribute on its own method and
 * hands the control to it, passing the flags for language, rights and style managers. A rights
 * check runs RightsChanged, which takes the action from the control's own settings or from the
 * rights manager's defaults and applies it to Enabled or Visible through RightsAction. On a
 * language change, Text is fetched again from the language manager by TextID. On a style change,
 * the control is passed to the style manager. Writes to Text, Visible and Enabled, and Dispose,
 * are moved onto the UI thread with Invoke before the base member runs.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using MILATIA.Globalization;
using MILATIA.Security;
using MILATIA.Design;

namespace MILATIA.Windows.Forms.InfragisticsControls
{
    public class ManagedUltraExplorerBarContainerControl : Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl, IManagedControl
    {
        /// <summary>
        /// Key for text lookup. -1 means the control has no translatable text, so language changes
        /// leave Text alone. TextID turns any lower value into -1.
        /// </summary>
        protected int _tID;
        protected LanguageManager  _lManager;
        protected RightsManager    _rManager;
        protected StyleManager     _sManager;
        /// <summary>
        /// Right identifiers, passed as one list to the rights manager's HaveRights check. The
        /// constructor creates the list empty.
        /// </summary>
        protected List<int>        _NeededRights;
        /// <summary>
        /// None means the rights manager's RightsOkayAction is used. Any other value overrides it
        /// for this control only.
        /// </summary>
        protected ERightsAction    _RightsOkayAction     = ERightsAction.None;
        /// <summary>
        /// None means the rights manager's RightsFailedAction is used. Any other value overrides it
        /// for this control only.
        /// </summary>
        protected ERightsAction    _RightsFailedAction   = ERightsAction.None;


        /// <summary>
        /// Only the rights list is created here. The manager references stay null until they are
        /// assigned.
        /// </summary>
        public ManagedUltraExplorerBarContainerControl()
        {
            _NeededRights = new List<int>();
        }


        [VersionControl("2006-06-06", EDeveloper.ElveLio, EChanges.Update, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // In the designer, base.OnCreateControl has already run, but the control is not handed
            // to the manager attribute.
            if (this.DesignMode == true)
                return;

            // Hole alle Eigenschaften der OnCreateControl-Methode ab
            ControlManagerAttribute[] lBehavior = (ControlManagerAttribute[])MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);

            // Falls noch kein Attribut gefunden wurde, dann gibt es kein Attribut
            if (lBehavior.Length != 0)
                // Ansonsten setze den Rest zusammen
                lBehavior[0].OnCreateOwnerControl(this);
        }


        #region Rights Manager Zeugs


        [System.ComponentModel.DefaultValue(null)]
        public RightsManager RightsManager
        {
            set
            {
                _rManager = value;
            }
            get
            {
                return (_rManager);
            }
        }


        /// <summary>
        /// Content serialization makes the designer write the list's items into the form code
        /// instead of replacing the list object.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public List<int> NeededRights
        {
            set
            {
                _NeededRights = value;
            }
            get
            {
                return _NeededRights;
            }
        }


        [System.ComponentModel.DefaultValue(ERightsAction.None)]
        public ERightsAction RightsFailedAction
        {
            set
            {
                _RightsFailedAction = value;
            }
            get
            {
                return _RightsFailedAction;
            }
        }


        [System.ComponentModel.DefaultValue(ERightsAction.None)]
        public ERightsAction RightsOkayAction
        {
            set
            {
                _RightsOkayAction = value;
            }
            get
            {
                return _RightsOkayAction;
            }
        }


        /// <summary>
        /// RightsManager must be set before this is called, because _rManager is dereferenced
        /// without a check. Example: rights are granted, the control's own RightsOkayAction is None
        /// and the manager's is Show, so Visible becomes true. If the own RightsOkayAction is
        /// Enable instead, the manager's value is ignored and Enabled becomes true.
        /// </summary>
        public void RightsChanged()
        {
            if (_rManager.HaveRights(_NeededRights) == true)
                RightsAction = (_RightsOkayAction == ERightsAction.None) ? _rManager.RightsOkayAction : _RightsOkayAction;
            else
                RightsAction = (_RightsFailedAction == ERightsAction.None) ? _rManager.RightsFailedAction : _RightsFailedAction;
        }


        /// <summary>
        /// Write-only. Only Enable, Disable, Show and Hide change the control; any other value,
        /// such as None, leaves it as it is. The writes go to this class's Visible and Enabled, so
        /// they are moved onto the UI thread.
        /// </summary>
        public ERightsAction RightsAction
        {
            set
            {
                switch (value)
                {
                    case ERightsAction.Enable:      Enabled = true; break;
                    case ERightsAction.Disable:     Enabled = false; break;
                    case ERightsAction.Show:        Visible = true; break;
                    case ERightsAction.Hide:        Visible = false; break;
                }
            }
        }


        #endregion Rights Manager Zeugs


        #region Language Manager Zeugs


        [System.ComponentModel.DefaultValue(null)]
        public LanguageManager LanguageManager
        {
            set
            {
                _lManager = value;
            }
            get
            {
                return (_lManager);
            }
        }


        /// <summary>
        /// A value below -1 is stored as -1, so -5 becomes -1. For 0 or more, the text is fetched
        /// at once if a LanguageManager is already set. Otherwise it is fetched only when
        /// LanguageChanged is called later.
        /// </summary>
        [VersionControl("2006-03-23", EDeveloper.ElveLio, EChanges.Update, "Es darf keine kleinere TextID als -1 geben")]
        [System.ComponentModel.DefaultValue(0)]
        public int TextID
        {
            get
            {
                return (_tID);
            }
            set
            {
                if (value < -1)
                    _tID = -1;
                else
                    _tID = value;

                // Here value equals _tID, because this branch runs only when no clamping took
                // place.
                if (_lManager != null && _tID > -1)
                    Text = _lManager.GetText(value);
            }
        }


        /// <summary>
        /// Takes the text from the language manager by the stored TextID. Unlike TextID's setter,
        /// this does not check _lManager for null, so it must be set whenever TextID is 0 or more.
        /// </summary>
        public void LanguageChanged(Language Language)
        {
            if (_tID > -1)
                Text = _lManager.GetText(_tID);
        }


        #endregion Language Manager Zeugs


        #region Style Manager Zeugs


        [System.ComponentModel.DefaultValue(null)]
        public StyleManager StyleManager
        {
            set
            {
                _sManager = value;
            }
            get
            {
                return (_sManager);
            }
        }


        #endregion Style Manager Zeugs


        #region Manipulation Methods


        /// <summary>
        /// Text is virtual, so this override is reached through any reference, including one typed
        /// as Control. Every write passes through InvokeText.
        /// </summary>
        public override string Text
        {
            set
            {
                InvokeText(value);
            }
            get
            {
                return (base.Text);
            }
        }


        /// <summary>
        /// Called from another thread, it runs itself again on the UI thread through Invoke, which
        /// blocks the caller until the assignment is done. On the UI thread it writes base.Text
        /// directly.
        /// </summary>
        protected virtual void InvokeText(string text)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormStringDelegate(InvokeText), new object[] { text });
                return;
            }

            base.Text = text;
        }


        /// <summary>
        /// Declared without override, so it hides Control.Visible. Writes through a reference of
        /// this class are moved onto the UI thread, while writes through a base-typed reference go
        /// straight to base.Visible.
        /// </summary>
        public bool Visible
        {
            set
            {
                InvokeVisible(value);
            }
            get
            {
                return (base.Visible);
            }
        }


        protected virtual void InvokeVisible(bool visible)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormGenericDelegate<bool>(InvokeVisible), new object[] { visible });
                return;
            }

            base.Visible = visible;
        }


        /// <summary>
        /// Hides Control.Enabled in the same way as Visible. Only references typed as this class
        /// get the UI-thread handling.
        /// </summary>
        public bool Enabled
        {
            set
            {
                InvokeEnabled(value);
            }
            get
            {
                return (base.Enabled);
            }
        }


        protected virtual void InvokeEnabled(bool enabled)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormGenericDelegate<bool>(InvokeEnabled), new object[] { enabled });
                return;
            }

            base.Enabled = enabled;
        }


        /// <summary>
        /// The delegate is bound to base.Dispose, so the call moved to the UI thread runs the base
        /// implementation and does not come back into this override.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NormGenericDelegate<bool>(base.Dispose), new object[] { disposing });
                return;
            }

            base.Dispose(disposing);
        }


        #endregion Manipulation Methods


#region Style Manager Zeugs


        /// <summary>
        /// Passes the control to the style manager. StyleManager must be set before this is called.
        /// </summary>
        public void StyleChanged()
        {
            StyleManager.ApplyStyle(this);
        }


        #endregion Style Manager Zeugs

    }
}
