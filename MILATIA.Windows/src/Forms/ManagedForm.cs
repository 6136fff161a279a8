using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Win.UltraWinToolbars;
using MILATIA.Security;
using MILATIA.Globalization;
using MILATIA.Design;
using MILATIA.Windows.Windows.Forms.InfragisticsControls;
using MILATIA.Collections;
using MILATIA.Base.Helper;

namespace MILATIA.Windows.Forms
{
	/// <summary>
	/// Basisklasse für die Programm-Dialoge, welche sich in die Lokalisierung einklinkt
	/// </summary>
	public partial class ManagedForm : Form, IManagedForm, IManagedControl, IManagedFormToolbarManager, IManagedFormEvents
	{
        #region Variablen
        /// <summary>
		/// ID des Textes der Forms
		/// </summary>
		protected int _tID;

		/// <summary>
		/// Lokalisations-Manager
		/// </summary>
		protected MILATIA.Globalization.LanguageManager _lManager;

		/// <summary>
		/// Rechte-Manager
		/// </summary>
		protected MILATIA.Security.RightsManager _rManager;

		/// <summary>
		/// Design-Manager
		/// </summary>
        protected MILATIA.Design.StyleManager _sManager;

		/// <summary>
		/// Toolbars-Verwaltung
		/// </summary>
        private MILATIA.Windows.Windows.Forms.InfragisticsControls.ManagedUltraToolbarsManager _tManager;

        /// <summary>
		/// benötigte Rechte dieser Form, welche dann in Abhangigkeit des Rechte-Managers die Verfügbarkeit regelt.
		/// </summary>
		protected List<int> _NeededRights;
		#endregion

		#region Konstruktors

		/// <summary>
		/// Initialisiert eine neue Instanz der ManagedForm-Klasse.
		/// </summary>
		public ManagedForm()
		{
			this.InitializeComponent();
			this._NeededRights = new List<int>();
		}
		#endregion

        public event NormTwoGenericsDelegate<ConfigSettingsDialog, System.ComponentModel.HandledEventArgs> ShowConfiguration;

        /// <summary>
        /// Raises ShowConfiguration on every subscriber, waits for all of them to set Handled, then
        /// styles and shows the dialog modally with the given width and height.
        /// </summary>
        public void ShowConfigurationDialog(int Breite, int Höhe, string txt)
        {
            ConfigSettingsDialog dlg = new ConfigSettingsDialog(txt);

            List<HandledEventArgs> list = new List<HandledEventArgs>();

            bool keepWaiting = true;
            int loops = 0;
            try
            {
                LogHelper.Add("Anfang Events feuern");
                // With no subscribers the event is null and this line throws; the empty catch
                // below swallows it, so the dialog is still shown.
                foreach (Delegate d in ShowConfiguration.GetInvocationList())
                {
                    NormTwoGenericsDelegate<ConfigSettingsDialog, System.ComponentModel.HandledEventArgs> handler = ((NormTwoGenericsDelegate<ConfigSettingsDialog,
                    System.ComponentModel.HandledEventArgs>)d);
                    // Each subscriber gets its own args object, so one handler setting Handled
                    // cannot answer for the others.
                    System.ComponentModel.HandledEventArgs args = new System.ComponentModel.HandledEventArgs(false);
                    list.Add(args);

                    handler(dlg, args);
                }
                LogHelper.Add("Ende Events feuern");
                LogHelper.Add("Anfang Rückgabe abwarten");
                // Polls at most 31 times with 10 ms sleeps, about 310 ms in all; after that the
                // dialog is shown whether or not every handler has answered.
                while (keepWaiting && loops <= 30)
                {
                    LogHelper.Add("Loops: " + loops.ToString());
                    bool allHandled = true;
                    foreach (HandledEventArgs a in list)
                    {
                        LogHelper.Add("bb: " + a.Handled.ToString());
                        if (a.Handled == false)
                        {
                            allHandled = false;
                        }
                    }
                    if (allHandled == true)
                    {
                        keepWaiting = false;
                    }
                    LogHelper.Add("loopEver: " + keepWaiting.ToString());

                    LogHelper.Add("bbb: " + allHandled.ToString());

                    loops++;
                    // This blocks the calling thread, so a handler that sets Handled later through
                    // the message loop of this same thread cannot do so during the wait.
                    System.Threading.Thread.Sleep(10);
                }
                LogHelper.Add("Ende Rückgabe abwarten");
            }
            catch
            {
            }
            LogHelper.Add("Anfang Show Dialog");
            // Runs after the wait so that changes made by handlers already on the dialog are kept;
            // it is skipped if no style manager has been assigned or inherited.
            if (_sManager != null)
                _sManager.ApplyStyle("FormBackground", dlg);
            dlg.StyleManager = _sManager;
            dlg.LanguageManager = _lManager;
            dlg.RightsManager = _rManager;
            dlg.Height = Höhe;
            dlg.Width = Breite;
            dlg.ShowDialog();
            dlg.Dispose();
            LogHelper.Add("Ende Show Dialog");
        }

        #region Load-Überschreibung

        /// <summary>
		/// Wird beim Erstellen des Steuerelements aufgerufen und verknüpft die Manager.
		/// </summary>
        [MILATIA.VersionControl("2006-06-06", MILATIA.EDeveloper.KP, MILATIA.EChanges.Änderung, "Vereinfachung der Manager-Verwaltung")]
		[ControlManager(UseLanguageManager = true,
			UseRightsManager = true, UseStyleManager = true)]
		protected override void OnCreateControl()
		{
			// The base call comes first so the CreateControl event still fires for designer
			// instances before the early return.
			base.OnCreateControl();

			if (this.DesignMode == true)
			{
				return;
			}

			// Reads the ControlManager attribute declared on this very method, so which managers
			// get wired up is set by the attribute flags above, not by code here.
			ControlManagerAttribute[] atr =
				(ControlManagerAttribute[])System.Reflection.
				MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(
				ControlManagerAttribute), false);

			if (atr.Length > 0)
			{
				atr[0].OnCreateOwnerControl(this);
			}
        }

        /// <summary>
        /// Styles the toolbars manager separately, since it is a component rather than a child
        /// control and is not reached when the form is styled.
        /// </summary>
        private void HackForToolbars()
        {
            if (this._sManager != null)
            {
                this._sManager.ApplyStyle(_tManager);
            }
        }

        private void ManagedForm_Load(object sender, EventArgs e)
        {
            this.HackForToolbars();
        }
		#endregion

		#region Rechte-Manager

		/// <summary>
		/// Liest oder schreibt den Rechte-Manager.
		/// </summary>
		/// <returns>aktueller Rechte-Manager</returns>
		/// <value>Rechte-Manager für diese Form</value>
		[DefaultValue(null)]
		public MILATIA.Security.RightsManager RightsManager
		{
			get { return this._rManager; }
			set
			{
				this._rManager = value;
			}
		}

        /// <summary>
        /// Liest oder schreibt die Liste der benötigten Rechte für die Form.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<int> NeededRights
        {
            get { return this._NeededRights; }
            set { this._NeededRights = value; }
        }

        /// <summary>
        /// Liest oder schreibt weiche Aktion beim Nicht-Erfüllen der genannten Rechten.
        /// </summary>
        [DefaultValue(ERightsAction.Standard)]
        public ERightsAction RightsFailedAction
        {
            get { return this._RightsFailedAction; }
            set { this._RightsFailedAction = value; }
        }

        /// <summary>
        /// Liest oder schreibt welche Aktion beim Erfüllen der genannten Rechten.
        /// </summary>
        [DefaultValue(ERightsAction.Standard)]
        public ERightsAction RightsOkayAction
        {
            get { return this._RightsOkayAction; }
            set { this._RightsOkayAction = value; }
        }

        /// <summary>
		/// Wird aufgerufen wenn ein Ereignis vorliegt welches eine Änderung der Rechte mitsich geführt hat.
		/// </summary>
		public void RightsChanged()
		{
            // Throws if no rights manager is set; callers must assign or inherit one first.
            if (this._rManager.HaveRights(this._NeededRights))
            {
                // Standard means the action comes from the rights manager, and any other value on
                // the form overrides it.
                this.RightsAction = (this._RightsOkayAction == ERightsAction.Standard)?this._rManager.RightsOkayAction:this._RightsOkayAction;
            }
            else
            {
                this.RightsAction = (this._RightsFailedAction == ERightsAction.Standard) ? this._rManager.RightsFailedAction : this._RightsFailedAction;
            }
        }

        /// <summary>
        /// aktuel, einmalige Rechte-Aktion, welche oftmals durch das Paramater <see cref="RightsManager"/> ausgelöst wird
        /// </summary>
        public ERightsAction RightsAction
        {
            set
            {
                // Standard and any other value leave the form unchanged, and each value touches
                // only Enabled or only Visible, never both.
                switch (value)
                {
                    case ERightsAction.Aktiv:
                        this.Enabled = true;
                        break;
                    case ERightsAction.InAktiv:
                        this.Enabled = false;
                        break;
                    case ERightsAction.Sichtbar:
                        this.Visible = true;
                        break;
                    case ERightsAction.Unsichtbar:
                        this.Visible = false;
                        break;
                }
            }
        }

        protected ERightsAction _RightsOkayAction = ERightsAction.Standard;
        protected ERightsAction _RightsFailedAction = ERightsAction.Standard;
        #endregion

		#region Language-Manager

		/// <summary>
		/// Liest oder schreibt den Language-Manager.
		/// </summary>
		/// <returns>aktueller Language-Manager</returns>
		/// <value>Language-Manager für diese Form</value>
		[DefaultValue(null)]
		public MILATIA.Globalization.LanguageManager LanguageManager
		{
			get { return this._lManager; }
			set
			{
				this._lManager = value;
			}
		}

		/// <summary>
		/// Gibt die ID des Textes dieser Form an
		/// </summary>
		[MILATIA.VersionControl("2006-03-23", MILATIA.EDeveloper.KP, MILATIA.EChanges.Änderung, "Es darf keine kleinere TextID als -1 geben")]
		[DefaultValue(0)]
		public int TextID
		{
			get { return this._tID; }
			set
			{
                // Values below -1 are clamped to -1, and -1 means no translated title is loaded.
                if (value < -1)
                    this._tID = -1;
                else
                    this._tID = value;
				if (this._lManager != null && this._tID > -1)
				{
					// Passes value, not _tID; the two differ only when value is below -1, and that
					// case never gets here.
					this.Text = this._lManager.GetText(value);
				}
			}
		}

		/// <summary>
		/// wird aufgerufen wenn ein Ereignis vorliegt dass den Language-Manager auslöst
		/// </summary>
		/// <param name="Language"></param>
		public virtual void LanguageChanged(Language Language)
		{
			// A TextID of 0 is still looked up, since only negative IDs are skipped.
			if (this._tID > -1 & this._lManager != null)
			{
				this.Text = this._lManager.GetText(this._tID);
			}
		}
		#endregion

		#region Design-Manager

		/// <summary>
		/// Liest oder schreibt den Design-Manager.
		/// </summary>
		/// <returns>aktueller Design-Manager</returns>
		/// <value>Design-Manager für diese Form</value>
		[DefaultValue(null)]
		public MILATIA.Design.StyleManager StyleManager
		{
			get { return this._sManager; }
			set
			{
				this._sManager = value;
			}
		}

		/// <summary>
		/// wird aufgerufen wenn ein Ereignis vorliegt dass den Design-Manager auslöst
		/// </summary>
		public void StyleChanged()
		{
			if (this.StyleManager != null)
			{
				this.StyleManager.ApplyStyle(this);
			}
		}
		#endregion

        #region Invoke
        /// <summary>
        /// Liest oder schreibt den Text
        /// </summary>
        /// <value></value>
        /// <returns>aktuell Text</returns>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Setting Text is routed to the UI thread, and that covers the setter calls in
                // TextID and LanguageChanged too.
                this.InvokeText(value);
            }
        }

        /// <summary>
        /// Text dieser Form im Main-Thread. Hierdurch ist sichergestellt, dass der Text sichtbar wird, obwohl er aus einem Unter-Thread heraus aufgerufen wurde.
        /// </summary>
        /// <param name="text"></param>
        protected virtual void InvokeText(string text)
        {
            if (this.InvokeRequired == true) 
            {
                // Invoke is synchronous, so the worker thread waits until the title is set; this
                // needs a created handle, because InvokeRequired is false without one.
                this.Invoke(new NormStringDelegate(this.InvokeText), new object[] { text });
            }
            else 
            {
                base.Text = text;
            }
        }

        /// <summary>
        /// Liest oder schreibt die Sichtbarkeit des Steuerelements
        /// </summary>
        /// <value></value>
        /// <returns>aktuelle Sichtbarkeit</returns>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                this.InvokeVisible(value);
            }
        }

        /// <summary>
        /// Sichtbarkeit dieser Form im Main-Thread. Hierdurch ist sichergestellt, dass die Sichtbarkeit gesetzt wird, obwohl es aus einem Unter-Thread heraus aufgerufen wurde.
        /// </summary>
        /// <param name="visible"></param>
        protected virtual void InvokeVisible(bool visible)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new NormGenericDelegate<bool>(this.InvokeVisible), new object[] { visible });
            }
            else
            {
                base.Visible = visible;
            }
        }

        /// <summary>
        /// Liest oder schreibt die Aktivität des Steuerelements
        /// </summary>
        /// <value></value>
        /// <returns>aktuelle Aktivität</returns>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                this.InvokeEnabled(value);
            }
        }

        /// <summary>
        /// Aktivität dieser Form im Main-Thread. Hierdurch ist sichergestellt, dass die Aktivität gesetzt wird, obwohl es aus einem Unter-Thread heraus aufgerufen wurde.
        /// </summary>
        /// <param name="enabled"></param>
        protected virtual void InvokeEnabled(bool enabled)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new NormGenericDelegate<bool>(this.InvokeEnabled), new object[] { enabled });
            }
            else
            {
                base.Enabled = enabled;
            }
        }
        #endregion

		#region IDisposable Member

		/// <summary>
		/// verwirft alle durch das Steuerelement verwendeten Ressourcen.
		/// </summary>
		/// <param name="disposing">true, wenn verwaltete und nicht verwaltete Ressourcen verworfen werden sollen; false, wenn nur nicht verwaltete Ressourcen verworfen werden sollen.</param>
		protected override void Dispose(bool disposing)
		{
			// Dispose re-enters itself on the UI thread so the dock areas and components are
			// released on the thread that created them.
			if (this.InvokeRequired == true)
			{
				this.Invoke(new NormGenericDelegate<bool>(this.Dispose), new object[] { disposing });
			}
			else
			{
				// Manager references are only dropped here, not disposed, because they come from
				// the owner or the caller.
				this._lManager = null;
				this._rManager = null;
				this._sManager = null;
                this._tManager = null;
                if ((this.components != null))
                {
                    this.components.Dispose();
                    this.components = null;
                }
				if (this.NeededRights != null)
				{
					this.NeededRights = null;
				}
				if (this._ManagedForm_Toolbars_Dock_Area_Bottom != null)
				{
					this._ManagedForm_Toolbars_Dock_Area_Bottom.Dispose();
					this._ManagedForm_Toolbars_Dock_Area_Bottom = null;
				}
				if (this._ManagedForm_Toolbars_Dock_Area_Left != null)
				{
					this._ManagedForm_Toolbars_Dock_Area_Left.Dispose();
					this._ManagedForm_Toolbars_Dock_Area_Left = null;
				}
				if (this._ManagedForm_Toolbars_Dock_Area_Right != null)
				{
					this._ManagedForm_Toolbars_Dock_Area_Right.Dispose();
					this._ManagedForm_Toolbars_Dock_Area_Right = null;
				}
                if (this._ManagedForm_Toolbars_Dock_Area_Top != null)
                {
                    this._ManagedForm_Toolbars_Dock_Area_Top.Dispose();
                    this._ManagedForm_Toolbars_Dock_Area_Top = null;
                }
				base.Dispose(disposing);
			}
		}
		#endregion

        #region IManagedUltraToolbarsManager
        public ManagedUltraToolbarsManager ToolBarManager
        {
            get
            {
                return this._tManager;
            }
        }

        /// <summary>
        /// Managers are copied before the base owner is set, so the new owner is checked first.
        /// </summary>
        public new Form Owner
        {
            get
            {
                return base.Owner;
            }
            set
            {
                this.LoadManagersFromParent(value);
                base.Owner = value;
            }
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);

            // Passing null makes the lookup fall back to Owner and then MdiParent.
            this.LoadManagersFromParent(null);
        }

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            this.LoadManagersFromParent(owner);
            return base.ShowDialog(owner);
        }

        public new void Show(IWin32Window owner)
        {
            this.LoadManagersFromParent(owner);
            base.Show(owner);
        }

        /// <summary>
        /// Fills only the managers still null and never replaces one already set, so an explicitly
        /// assigned manager always wins over the owner's.
        /// </summary>
        private void LoadManagersFromParent(IWin32Window owner)
        {
            IManagedControl mct = null;

            // When all three managers are already set, no owner is looked up at all.
            if (this._lManager == null || this._rManager == null || this._sManager == null)
            {
                if (owner != null)
                {
                    // An explicit owner that does not implement IManagedControl stops the search
                    // here, with no fallback to Owner or MdiParent.
                    mct = owner as IManagedControl;
                }
                else if (this.Owner != null)
                {
                    mct = this.Owner as IManagedControl;
                }
                else if (this.MdiParent != null)
                {
                    mct = this.MdiParent as IManagedControl;
                }
            }

            if (mct != null)
            {
                if (this._lManager == null)
                {
                    this._lManager = mct.LanguageManager;
                }
                if (this._rManager == null)
                {
                    this._rManager = mct.RightsManager;
                }
                if (this._sManager == null)
                {
                    this._sManager = mct.StyleManager;
                }
            }
        }
        #endregion
    }
}
