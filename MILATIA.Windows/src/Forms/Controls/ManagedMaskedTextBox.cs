using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Web.Services;
using System.Web.Services.Protocols;

using MILATIA.Globalization;
using MILATIA.Security;
using MILATIA.Design;


namespace MILATIA.Windows.Forms.Controls
{
	/// <summary>
	/// Ein TextBox-Control, welches auf Systemmanager-≈Ñdeungen reagiert
	/// </summary>
	public class ManagedMaskedTextBox : MaskedTextBox,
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


		public ManagedMaskedTextBox()
		{
			// The rights list starts empty, never null, so a rights check before any designer
			// assignment has a list to pass.
			_NeededRights = new List<int>();
		}
		

		#region Initialisierung

		/// <summary>
		/// Erzeugt das Control und l√§dt alle ben√∂tigten Manager-Informationen</summary>
		[VersionControl("2006-06-06", EDeveloper.Pelrodex_Renlarel, EChanges.Change, "Vereinfachung der Manager-Verwaltung")]
		[ControlManager(UseLanguageManager = true, UseRightsManager=true, UseStyleManager=true)]
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// In the designer no managers are wired, so the form can be edited without them.
			if (this.DesignMode) { return; }
			// The ControlManager attribute on this method, read back by reflection, decides which
			// managers are wired up.
			ControlManagerAttribute[] cmAttributes = (ControlManagerAttribute[])MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
			if (cmAttributes.Length != 0) { cmAttributes[0].OnCreateOwnerControl(this); }
		}
		#endregion


		#region Rechte-System

		/// <summary>
		/// RightsManager, null bedeutet ignorieren. (Styles k√∂nnen trotzdem ge√§ndert werden)
		/// </summary>
		[DefaultValue(null)]
		public RightsManager RightsManager
		{
			get { return _rManager; }
			set { _rManager = value; }
		}
		/// <summary>
		/// Liste der ben√∂tigten Einzelrechte
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public List<int> NeededRights
		{
			get { return _NeededRights; }
			set { _NeededRights = value; }
		}
		/// <summary>
		/// Art der Reaktion, falls der Nutzer nicht alle ben√∂tigten Rechte hat, Default-Wert wird den Einstellungen im RightsManager entnommen
		/// </summary>
		[DefaultValue(ERightsAction.Default)]
		public ERightsAction RightsFailedAction
		{
			get { return _RightsFailedAction; }
			set { _RightsFailedAction = value; }
		}
		/// <summary>
		/// Art der Reaktion, falls der Nutzer alle ben√∂tigten Rechte hat, Default-Wert wird den Einstellungen im RightsManager entnommen
		/// </summary>
		[DefaultValue(ERightsAction.Default)]
		public ERightsAction RightsOkayAction
		{
			get { return _RightsOkayAction; }
			set { _RightsOkayAction = value; }
		}

		/// <summary>
		/// Methode zur Ã¤nderung der Rechte
		/// </summary>
		public void RightsChanged()
		{
			// Throws if no RightsManager was assigned.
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
			// Each action changes only Enabled or only Visible, never both.
			switch (value)
			{
				case ERightsAction.SetNormal:
					this.Enabled = true;
					break;
				case ERightsAction.SetDisable:
					this.Enabled = false;
					break;
				case ERightsAction.SetVisible:
					Visible = true;
					break;
				case ERightsAction.SetInVisible:
					Visible = false;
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
				// IDs below -1 become -1, the single "no localized text" marker; -2 becomes -1.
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
			// No null check on the LanguageManager, so an ID of 0 or more without a manager
			// throws.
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
				// Invoke blocks until the UI thread has written the value.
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
				// Disposal is moved to the UI thread, where the text box's handle must be
				// destroyed.
				Invoke(new NormGenericDelegate<bool>(Dispose), new object[] {disposing});
				return;
			}
			base.Dispose(disposing);			
		}

		/// <summary>
		/// Every mouse click moves the caret to the end of the text, so clicking into the middle of
		/// the mask is not kept.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			// The base handler runs first so the repositioning happens after the click has placed
			// the caret.
			base.OnMouseClick(e);
			
			// set the cursor position to the end of the text
			this.SelectionStart = this.Text.Length;
		}

		#endregion

		#region IManager Member

		public void StyleChanged()
		{
			// Requires an assigned StyleManager; a null one throws.
			StyleManager.ApplyStyle(this);
		}

		#endregion
	}
}
