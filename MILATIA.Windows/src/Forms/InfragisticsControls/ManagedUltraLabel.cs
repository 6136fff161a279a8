/*
 * Wraps the Infragistics label so that the language, rights and style managers can drive its text,
 * state and look. When the control is first created outside the designer, the ControlManager
 * attribute on OnCreateControl receives the control so the managers can be attached. RightsChanged
 * picks an action and applies it through Enabled or Visible. TextID and LanguageChanged pull text
 * from the language manager, and StyleChanged passes the control to the style manager. The Text,
 * Visible and Enabled setters and Dispose marshal to the thread that owns the control with Invoke,
 * so callers on worker threads reach the UI safely.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using MILATIA.Globalization;
using MILATIA.Security;

namespace MILATIA.Windows.Forms.InfragisticsControls {
    public class ManagedUltraLabel : Infragistics.Win.Misc.UltraLabel, IManagedControl {
        /// <summary>
        /// Text key for the language manager. TextID keeps it at -1 or above, and -1 means no
        /// lookup. It starts at 0.
        /// </summary>
        protected int _tID;
        protected LanguageManager _lManager;
        protected RightsManager _rManager;
        protected MILATIA.Design.StyleManager _sManager;
        /// <summary>
        /// Right IDs handed to the rights manager's HaveRights. The constructor creates the list
        /// empty.
        /// </summary>
        protected List<int> _NeededRights;
        /// <summary>
        /// Unknown in either action field means RightsChanged uses the rights manager's action of
        /// the same kind instead.
        /// </summary>
        protected ERightsAction _RightsOkayAction = ERightsAction.Unknown;
        protected ERightsAction _RightsFailedAction = ERightsAction.Unknown;

        public ManagedUltraLabel() {
            this._NeededRights = new List<int>();
        }

        /// <summary>
        /// Entsprechendes Attribute löst das Holen der Manager
        /// </summary>
        [VersionControl("2006-06-06", EDeveloper.StohlerT, EChanges.Changed, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl() {
            base.OnCreateControl();

            // In the Windows Forms designer no managers are fetched.
            if ( this.DesignMode ) {
                return;
            }

            // GetCurrentMethod returns this override, so the attribute read here is the one
            // declared on it. An attribute placed on a subclass override is not seen, because the
            // inherit flag is false.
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
            // RightsManager must be set before this is called. Example: the needed rights are
            // granted, RightsOkayAction is left Unknown and the manager's RightsOkayAction is
            // Disable, so Enabled becomes false.
            if ( this._rManager.HaveRights(this._NeededRights) ) {
                this.RightsAction = (this._RightsOkayAction == ERightsAction.Unknown ? this._rManager.RightsOkayAction : this._RightsOkayAction);
            } else {
                this.RightsAction = (this._RightsFailedAction == ERightsAction.Unknown ? this._rManager.RightsFailedAction : this._RightsFailedAction);
            }
        }

        public ERightsAction RightsAction {
            // This property is write-only. Unknown, and any value other than the four handled,
            // leaves the control as it is. The assignments go through the hiding Enabled and
            // Visible setters, so they run on the UI thread.
            set {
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
                // Example: setting TextID to -7 stores -1 and skips the lookup.
                if ( value < -1 ) {
                    this._tID = -1;
                } else {
                    this._tID = value;
                }
                // Without a language manager the key is only stored, and LanguageChanged applies
                // it later. Whenever this lookup runs, value equals _tID, because clamping only
                // happens for keys that skip it.
                if ( ( this._lManager != null ) && ( this._tID > -1 ) ) {
                    this.Text = this._lManager.GetText(value);
                }
            }
        }

        public void LanguageChanged(Language Language) {
            // The Language argument is not read. The text comes from the manager using the stored
            // key.
            if ( ( this._tID > -1 ) && ( _lManager != null ) ) {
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
            // Only the setter marshals. The getter reads base.Text on the calling thread.
            set { this.InvokeText(value); }
        }
        protected virtual void InvokeText(string text) {
            if ( this.InvokeRequired ) { 
                // Invoke blocks until the UI thread has run InvokeText again. On that thread
                // InvokeRequired is false, so base.Text is set.
                this.Invoke(new NormStringDelegate(this.InvokeText), new object[] {text});
            } else {
                base.Text = text;
            }
        }

        /// <summary>
        /// Declared with new, so only callers holding a ManagedUltraLabel reference get the
        /// marshalled setter. Access through a Control reference goes straight to base.Visible.
        /// </summary>
        public new bool Visible {
            get { return base.Visible; }
            set { this.InvokeVisible(value); }
        }
        public virtual void InvokeVisible(bool visible) {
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
                // Disposal is moved to the owning thread, and the caller waits until it finishes.
                this.Invoke(new NormGenericDelegate<bool>(this.Dispose), new object[] {disposing});
            } else {
                base.Dispose(disposing);
            }
        }
        #endregion

        public void StyleChanged() {
            // Reads the StyleManager property, which must be assigned before this call.
            StyleManager.ApplyStyle(this);
        }
    }
}
