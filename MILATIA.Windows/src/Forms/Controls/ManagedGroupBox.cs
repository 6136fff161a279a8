using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

using MILATIA.Globalization;
using MILATIA.Design;
using MILATIA.Security;


namespace MILATIA.Windows.Forms.Controls
{
	/// <summary>
	/// Stellt eine GroupBox zur Verf√ºgung, die auf Systemmanager-≈Ñdenderungen zu reagieren vermag.
	/// </summary>
	[ToolboxBitmap(typeof(GroupBox))]
	public class ManagedGroupBox : GroupBox, 
		IManagedControl
	{
		/// <summary>
		/// TextID der Beschriftung</summary>
		protected int _tID;
		/// <summary>
		/// LanguageManager</summary>
		protected LanguageManager _lManager;
		/// <summary>
		/// RightsManager</summary>
		protected RightsManager _rManager;
		/// <summary>
		/// StyleManager</summary>
		protected StyleManager _sManager;		
		/// <summary>
		/// Liste der benötigten Rechte</summary>
		protected List<int> _NeededRights;
		/// <summary>
		/// Wird angewendet, wenn der Nutzer die benötigten Rechte hat</summary>
		protected ERightsAction _RightsOkayAction = ERightsAction.Default;
		/// <summary>
		/// Wird angewendet, wenn der Nutzer nicht die benötigten Rechte hat</summary>
		protected ERightsAction _RightsFailedAction = ERightsAction.Default;


		/// <summary>
		/// The rights list starts empty, never null, so a rights check before any designer
		/// assignment has a list to pass.
		/// </summary>
		public ManagedGroupBox()
		{
			_NeededRights = new List<int>();
		}
		

		#region Initialisierung

		/// <summary>
		/// Erzeugt das Control und lädt alle benötigten Manager-Informationen</summary>
		[VersionControl("2006-06-06", EDeveloper.Pelrodex_Renlarel, EChanges.Change, "Vereinfachung der Manager-Verwaltung")]
		[ControlManager(UseLanguageManager = true, UseRightsManager=true, UseStyleManager=true)]
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// In the designer no managers are wired, so the form can be edited without them.
			if (this.DesignMode) { return; }
			// The attribute is read from this method itself, so the flags in the ControlManager
			// attribute above decide which managers get wired up; removing that attribute silently
			// skips all manager setup.
			ControlManagerAttribute[] cmAttributes = (ControlManagerAttribute[])MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
			if (cmAttributes.Length != 0) { cmAttributes[0].OnCreateOwnerControl(this); }
		}
		#endregion
		

		#region Rechte-System

		/// <summary>
		/// RightsManager, null bedeutet ignorieren. (Styles können trotzdem geändert werden)
		/// </summary>
		[DefaultValue(null)]
		public RightsManager RightsManager
		{
			get { return _rManager; }
			set { _rManager = value; }
		}
		/// <summary>
		/// Liste der benötigten Einzelrechte
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public List<int> NeededRights
		{
			get { return _NeededRights; }
			set { _NeededRights = value; }
		}
		/// <summary>
		/// Art der Reaktion, falls der Nutzer nicht alle benötigten Rechte hat, Default-Wert wird den Einstellungen im RightsManager entnommen
		/// </summary>
		[DefaultValue(ERightsAction.Default)]
		public ERightsAction RightsFailedAction
		{
			get { return _RightsFailedAction; }
			set { _RightsFailedAction = value; }
		}
		/// <summary>
		/// Art der Reaktion, falls der Nutzer alle benötigten Rechte hat, Default-Wert wird den Einstellungen im RightsManager entnommen
		/// </summary>
		[DefaultValue(ERightsAction.Default)]
		public ERightsAction RightsOkayAction
		{
			get { return _RightsOkayAction; }
			set { _RightsOkayAction = value; }
		}

		/// <summary>
		/// Methode zur Änderung der Rechte
		/// </summary>
		public void RightsChanged()
		{
			// A null RightsManager throws here even though the property comment says null means
			// ignore; callers must set it before notifying.
			if (_rManager.HaveRights(_NeededRights))
			{
				// Default on the control defers to the manager's setting, so per-control values
				// only override when set explicitly.
				RightsAction = (_RightsOkayAction == ERightsAction.Default) ? _rManager.RightsOkayAction : _RightsOkayAction;
			}
			else
			{
				RightsAction = (_RightsFailedAction == ERightsAction.Default) ? _rManager.RightsFailedAction : _RightsFailedAction;
			}
		}
		/// <summary>
		/// Setzt den Zustand des Buttons auf enabled, disabled, visible, !visible
		/// </summary>
		public ERightsAction RightsAction{set
		{
			// Enabled and Visible are set independently, so SetNormal does not make a hidden
			// control visible again and SetVisible does not re-enable it.
			switch (value)
			{
				case ERightsAction.SetNormal:
					this.Enabled = true;
					break;
				case ERightsAction.SetDisable:
					this.Enabled = false;
					break;
				case ERightsAction.SetVisible:
					this.Visible = true;
					break;
				case ERightsAction.SetInVisible:
					this.Visible = false;
					break;
			}
		}}
		#endregion


		#region Lokalisierungs-System

		/// <summary>
		/// LanguageManager, null bedeutet ignorieren. (Das 'name'-Attribut in der XML-Datei kann auch angegleichen werden)
		/// </summary>
		[DefaultValue(null)]
		public LanguageManager LanguageManager
		{
			get { return _lManager; }
			set { _lManager = value; }
		}
		/// <summary>
		/// ID des Textes
		/// </summary>
		[VersionControl("2006-03-23", EDeveloper.Pelrodex_Renlarel, EChanges.Change, "Es darf keine kleinere TextID als -1 geben")]
		[DefaultValue(0)]
		public int TextID
		{
			set
			{
				// Any value below -1 is clamped to -1, so -1 is the single "no localized text"
				// marker; -5 is stored as -1.
				if (value < -1) _tID = -1;
				else _tID = value;

				if (_lManager != null && _tID > -1)
					Text = _lManager.GetText(value);
			}
			get { return _tID; }
		}

		/// <summary>
		/// Methode zur Änderung der beschriftung
		/// </summary>
		public void LanguageChanged(Language Language)
		{
			// This check does not test for a null LanguageManager, so a control with a TextID of 0
			// or more and no manager throws here.
			if (_tID > -1)
				Text = _lManager.GetText(_tID);
		}
		#endregion


		#region Design Management
		/// <summary>
		/// StyleManager für das Desgin des Controls
		/// </summary>
		[DefaultValue(null)]
		public StyleManager StyleManager
		{
			get { return _sManager; }
			set { _sManager = value; }
		}
		#endregion
		

		#region OVERRIDE (INVOKE)
		/// <summary>
		/// Stellt die Beschriftung des Controls dar
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set { InvokeText(value); }
		}
		/// <summary>
		/// ändert die Beschriftung threadsicher
		/// </summary>
		/// <param name="text">neue Beschriftung</param>
		protected virtual void InvokeText(string text)
		{
			if (this.InvokeRequired)
			{
				// Invoke blocks until the UI thread has run the call, so the caller sees the new
				// text once this returns.
				Invoke(new NormStringDelegate(InvokeText), new object[] {text});
				return;
			}
			base.Text = text;
		}

		/// <summary>
		/// Zeigt an, ob das Control angezeigt wird
		/// </summary>
		public new bool Visible
		{
			get { return base.Visible; }
			set { InvokeVisible(value); }
		}
		/// <summary>
		/// Sichtbarkeit wird threadsicher eingestellt
		/// </summary>
		/// <param name="visible"></param>
		protected virtual void InvokeVisible(bool visible)
		{
			if (this.InvokeRequired)
			{
				Invoke(new NormGenericDelegate<bool>(InvokeVisible), new object[] {visible});
				return;
			}
			base.Visible = visible;
		}

		/// <summary>
		/// Zeigt an, ob das Control benutzbar ist
		/// </summary>
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { InvokeEnabled(value); }
		}
		/// <summary>
		/// Benutzbarkeit wird verwaltet, ist threadsicher
		/// </summary>
		/// <param name="enabled"></param>
		protected virtual void InvokeEnabled(bool enabled)
		{
			if (this.InvokeRequired)
			{
				Invoke(new NormGenericDelegate<bool>(InvokeEnabled), new object[] {enabled});
				return;
			}
			base.Enabled = enabled;
		}
		/// <summary>
		/// Aus Sicherheitsgründen kann das Control nur threadsicher gelöscht werden
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (this.InvokeRequired)
			{
				// Disposal is marshalled to the UI thread because the window handle must be
				// destroyed on the thread that created it.
				Invoke(new NormGenericDelegate<bool>(Dispose), new object[] {disposing});
				return;
			}
			base.Dispose(disposing);			
		}

		#endregion


		#region IManager Member

		public void StyleChanged()
		{
			// Uses the StyleManager property, which may be null when no manager was assigned.
			StyleManager.ApplyStyle(this);
		}

		#endregion
	}
}
