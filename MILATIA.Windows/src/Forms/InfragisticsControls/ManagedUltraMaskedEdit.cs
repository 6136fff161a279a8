/*
 * Gives the Infragistics masked edit the same manager hooks as the other managed controls. On
 * first creation outside the designer, the ControlManager attribute on OnCreateControl receives
 * the control to attach the language, rights and style managers. RightsChanged resolves an action
 * from the per-control override or the manager default and applies it through Enabled or Visible.
 * TextID and LanguageChanged replace Text with a looked-up string. Text, Visible, Enabled and
 * Dispose forward to the owning thread through Invoke when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using MILATIA.Globalization;
using MILATIA.Security;

namespace MILATIA.Windows.Forms.InfragisticsControls {
    public class ManagedUltraMaskedEdit : Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit, IManagedControl {
        /// <summary>
        /// Key looked up in the language manager. It is never below -1 after TextID is set, and -1
        /// disables lookup.
        /// </summary>
        protected int _tID;
        protected LanguageManager _lManager;
        protected RightsManager _rManager;
        protected MILATIA.Design.StyleManager _sManager;
        /// <summary>
        /// List passed to HaveRights. The constructor gives it an empty list, so it is only null if
        /// the setter assigns null.
        /// </summary>
        protected List<int> _NeededRights;
        /// <summary>
        /// Unknown means RightsChanged falls back to the rights manager's matching default action.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.Unknown;
        protected ERightsAction _RightsFailedAction = ERightsAction.Unknown;

        public ManagedUltraMaskedEdit() {
            this._NeededRights = new List<int>();
        }

        /// <summary>
        /// Entsprechendes Attribute löst das Holen der Manager
        /// </summary>
        [VersionControl("2006-06-06", EDeveloper.StohlerT, EChanges.Changed, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl() {
            base.OnCreateControl();

            // Designer instances skip manager setup entirely.
            if ( this.DesignMode ) {
                return;
            }

            // The attribute is read from this exact override through reflection. Overrides in
            // derived classes do not contribute their own attributes, because the inherit flag is
            // false.
            ControlManagerAttribute[] cm = (ControlManagerAttribute[])MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
            if ( cm.Length > 0 ) {
                cm[0].OnCreateOwnerControl(this);
            }
        }

        #region RightsManger
        [DefaultValue(null)]
        public RightsManager RightsManager {
            get { return this._rManager; }
            set { this._rManager = value; }
        }

        /// <summary>
        /// With Content visibility, the designer writes the list's items into generated code
        /// instead of assigning a new list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<int> NeededRights {
            get { return this._NeededRights; }
            set { this._NeededRights = value; }
        }

        [DefaultValue(ERightsAction.Unknown)]
        public ERightsAction RightsFailedAction {
            get { return this._RightsFailedAction; }
            set { this._RightsFailedAction = value; }
        }

        [DefaultValue(ERightsAction.Unknown)]
        public ERightsAction RightsOkayAction {
            get { return this._RightsOkayAction; }
            set { this._RightsOkayAction = value; }
        }

        public void RightsChanged() {
            // Needs RightsManager assigned first. Example: rights are missing, RightsFailedAction
            // is UnVisible, and the manager's default is ignored, so Visible becomes false.
            if ( this._rManager.HaveRights(this._NeededRights) ) {
                this.RightsAction = (this._RightsOkayAction == ERightsAction.Unknown ? this._rManager.RightsOkayAction : this._RightsOkayAction);
            } else {
                this.RightsAction = (this._RightsFailedAction == ERightsAction.Unknown ? this._rManager.RightsFailedAction : this._RightsFailedAction);
            }
        }

        public ERightsAction RightsAction {
            set {
                // Only Enable, Disable, Visible and UnVisible change anything, and every other
                // value is ignored. Enabled and Visible here are the marshalling versions declared
                // below.
                switch ( value ) {
                    case ERightsAction.Enable:
                        this.Enabled = true;
                        break;
                    case ERightsAction.Disable:
                        this.Enabled = false;
                        break;
                    case ERightsAction.Visible:
                        this.Visible = true;
                        break;
                    case ERightsAction.UnVisible:
                        this.Visible = false;
                        break;
                }
            }
        }
        #endregion

        #region Language
        [DefaultValue(null)]
        public LanguageManager LanguageManager {
            get { return this._lManager; }
            set { this._lManager = value; }
        }

        [VersionControl("2006-03-23", EDeveloper.StohlerT, EChanges.Changed, "Es darf keine kleinere TextID als -1 geben")]
        [DefaultValue(0)]
        public int TextID {
            get { return this._tID; }
            set {
                // Keys below -1 collapse to -1. For example, -3 is stored as -1 and no text is
                // fetched.
                if ( value < -1 ) {
                    this._tID = -1;
                } else {
                    this._tID = value;
                }
                // The lookup runs only when a manager exists and the key is 0 or more. In that
                // case value and _tID are equal.
                if ( ( this._lManager != null ) && ( this._tID > -1 ) ) {
                    this.Text = _lManager.GetText(value);
                }
            }
        }

        public void LanguageChanged(Language Language) {
            // Unlike TextID, this checks only the key, so a language manager must be assigned
            // whenever _tID is above -1. The Language argument is not used.
            if ( this._tID > -1 ) {
                this.Text = this._lManager.GetText( this._tID );
            }
        }
        #endregion

        #region Styles

        [DefaultValue(null)]
        public MILATIA.Design.StyleManager StyleManager {
            get { return this._sManager; }
            set { this._sManager = value; }
        }
        #endregion

        #region Thread save Control
        public override string Text {
            get { return base.Text; }
            set { this.InvokeText(value); }
        }
        protected virtual void InvokeText(string text) {
            if ( this.InvokeRequired ) { 
                // Invoke waits for the UI thread, where this method runs again and takes the else
                // branch.
                this.Invoke(new NormStringDelegate(this.InvokeText), new object[] {text});
            } else {
                base.Text = text;
            }
        }

        /// <summary>
        /// Because new hides the base property, the marshalling applies only through a
        /// ManagedUltraMaskedEdit reference.
        /// </summary>
        public new bool Visible {
            get { return base.Visible; }
            set { this.InvokeVisible(value); }
        }
        protected virtual void InvokeVisible(bool visible) {
            if ( this.InvokeRequired ) { 
                this.Invoke(new NormGenericDelegate<bool>(this.InvokeVisible), new object[] {visible});
            } else {
                base.Visible = visible;
            }
        }

        public new bool Enabled {
            get { return base.Enabled; }
            set { this.InvokeEnabled(value); }
        }
        protected virtual void InvokeEnabled(bool enabled) {
            if ( this.InvokeRequired ) { 
                this.Invoke(new NormGenericDelegate<bool>(this.InvokeEnabled), new object[] {enabled});
            } else {
                base.Enabled = enabled;
            }
        }

        protected override void Dispose(bool disposing) {
            if ( this.InvokeRequired ) { 
                // Runs the base disposal on the owning thread and blocks the caller until it
                // completes.
                this.Invoke(new NormGenericDelegate<bool>(this.Dispose), new object[] {disposing});
            } else {
                base.Dispose(disposing);
            }
        }
        #endregion

        public void StyleChanged() {
            // StyleManager must be set, since the control is passed straight to it.
            StyleManager.ApplyStyle(this);
        }
    }
}
