/*
 * A WinForms base user control that holds language, rights and style managers and applies their
 * results to itself. Setters for text, visibility, enabled state, cursor and child controls re-run
 * themselves on the UI thread through Invoke when called from another thread. When created outside
 * the designer, it reads the ControlManager attribute on its own OnCreateControl method and passes
 * itself to that attribute. RightsChanged and LanguageChanged both need their manager assigned
 * first. They turn manager answers into Enabled, Visible or Text changes.
 */
using System.Windows.Forms;

using MILATIA.Base;
using MILATIA.Design;
using MILATIA.Globalization;
using MILATIA.Security;
using MILATIA.Windows.Windows.Forms.InfragisticsControls;

namespace MILATIA.Windows.Forms.Controls
{
	public class ManagedUserControl : UserControl, IManagedControl
	{
		protected int _tID = 0;
		protected LanguageManager _lManager = null;
		protected RightsManager _rManager = null;
		protected MILATIA.Design.StyleManager _sManager = null;
		protected System.Collections.Generic.List<int> _NeededRights = null;
		protected IWin32Window _Owner = null;

		protected ERightsAction _RightsOkayAction = ERightsAction.ConfigSetting;
		protected ERightsAction _RightsFailedAction = ERightsAction.ConfigSetting;

		public ManagedUserControl()
		{
			_NeededRights = new System.Collections.Generic.List<int>();
		}

		/// <summary>
		/// Hides the base Dispose. It runs the disposing path and suppresses finalization.
		/// </summary>
		new public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			// Disposal is moved onto the UI thread. The manager references and the rights list are
			// dropped before the base control releases its handle.
			if (InvokeRequired)
			{
				Invoke(new MILATIA.NormGenericDelegate<bool>(Dispose), new object[] { disposing });
				return;
			}
			_lManager = null;
			_rManager = null;
			_sManager = null;
			_NeededRights = null;
			_Owner = null;

			base.Dispose(disposing);
		}


		[VersionControl("2006-06-06", EDeveloper.GT, EChanges.Changed, "Vereinfachung der Manager-Verwaltung")]
		[ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (DesignMode)
				return;

            // GetCurrentMethod returns this base OnCreateControl, so the flags read here come from
            // the attribute declared on this method, even when a derived class overrides it.
            var attr = (ControlManagerAttribute[])
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
            if (attr.Length > 0)
                attr[0].OnCreateOwnerControl(this);
		}

		/// <summary>
		/// Empty here. Derived controls may override it to take part in the config settings dialog.
		/// </summary>
		public virtual void HandelEventShowConfig(ConfigSettingsDialog cDialog, System.ComponentModel.HandledEventArgs Args)
		{

		}

		public ManagedUltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Returns the toolbar manager of the control that ParentFinder finds for the
				// interface, or null when it finds none.
				Control owner = ParentFinder.FindParentWithInterface(typeof(IManagedFormToolbarManager), this);
				if (owner != null)
					return ((IManagedFormToolbarManager)owner).ToolBarManager;
				return null;
			}
		}

		#region Rights

		[System.ComponentModel.DefaultValue(null)]
		public virtual RightsManager RightsManager
		{
			get { return _rManager; }
			set { _rManager = value; }
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public virtual System.Collections.Generic.List<int> NeededRights
		{
			get { return _NeededRights; }
			set { _NeededRights = value; }
		}

		[System.ComponentModel.DefaultValue(ERightsAction.ConfigSetting)]
		public virtual ERightsAction RightsFailedAction
		{
			get { return _RightsFailedAction; }
			set { _RightsFailedAction = value; }
		}

		[System.ComponentModel.DefaultValue(ERightsAction.ConfigSetting)]
		public virtual ERightsAction RightsOkayAction
		{
			get { return _RightsOkayAction; }
			set { _RightsOkayAction = value; }
		}

		public virtual void RightsChanged()
		{
			// Needs a RightsManager assigned. ConfigSetting defers to the manager's own action.
			// For example, if rights are held, _RightsOkayAction is ConfigSetting and the
			// manager's RightsOkayAction is Hide, the control is hidden.
			if (_rManager.HaveRights(_NeededRights))
				RightsAction = _RightsOkayAction == ERightsAction.ConfigSetting ? _rManager.RightsOkayAction : _RightsOkayAction;
			else
				RightsAction = _RightsFailedAction == ERightsAction.ConfigSetting ? _rManager.RightsFailedAction : _RightsFailedAction;
		}

		public virtual ERightsAction RightsAction
		{
			set
			{
				// Write-only. ConfigSetting, None and any value not listed leave the control
				// unchanged. Enable and Disable touch only Enabled, and Show and Hide touch only
				// Visible.
				switch (value)
				{
					case ERightsAction.None:
						break;
					case ERightsAction.Enable:
						this.Enabled = true;
						break;
					case ERightsAction.Disable:
						this.Enabled = false;
						break;
					case ERightsAction.Show:
						this.Visible = true;
						break;
					case ERightsAction.Hide:
						this.Visible = false;
						break;
				}
			}
		}

		#endregion

		#region Language

		[System.ComponentModel.DefaultValue(null)]
		public virtual LanguageManager LanguageManager
		{
			get { return _lManager; }
			set { _lManager = value; }
		}

		[VersionControl("2006-03-23", EDeveloper.GT, EChanges.Changed, "Es darf keine kleinere TextID als -1 geben")]
		[System.ComponentModel.DefaultValue(0)]
		public virtual int TextID
		{
			get { return _tID; }
			set
			{
				// Any value below -1 is clamped, so -7 is stored as -1. An ID of -1 means no text
				// is fetched.
				if (value < -1)
					_tID = -1;
				else
					_tID = value;

				// The text is looked up at once only when a language manager is already set.
				// Otherwise it waits for LanguageChanged.
				if (_lManager != null && _tID > -1)
					Text = _lManager.GetText(value); ;
			}
		}

		public virtual void LanguageChanged(MILATIA.Globalization.Language Language)
		{
			// The passed language is not used. The stored ID is simply looked up again through the
			// manager.
			if ((_tID > -1) && (_lManager != null))
				Text = _lManager.GetText(_tID);
		}

		#endregion

		#region Style

		[System.ComponentModel.DefaultValue(null)]
		public virtual StyleManager StyleManager
		{
			get { return _sManager; }
			set { _sManager = value; }
		}

		#endregion

		#region Invoke/Control

		public override string Text
		{
			get { return base.Text; }
			// Routing through InvokeText lets worker threads set Text. Invoke blocks the caller
			// until the UI thread has applied it.
			set { InvokeText(value); }
		}

		protected virtual void InvokeText(string text)
		{
			if (InvokeRequired)
			{
				Invoke(new MILATIA.NormStringDelegate(InvokeText), new object[] { text });
				return;
			}

			base.Text = text;
		}

		/// <summary>
		/// Declared without override, so only calls made through this type or its subclasses reach
		/// the marshalling setter.
		/// </summary>
		public virtual bool Visible
		{
			get { return base.Visible; }
			set { InvokeVisible(value); }
		}

		protected virtual void InvokeVisible(bool visible)
		{
			if (InvokeRequired)
			{
				Invoke(new MILATIA.NormGenericDelegate<bool>(InvokeVisible), new object[] { visible });
				return;
			}

			base.Visible = visible;
		}

		public virtual bool Enabled
		{
			get { return base.Enabled; }
			set { InvokeEnabled(value); }
		}

		protected virtual void InvokeEnabled(bool enabled)
		{
			if (InvokeRequired)
			{
				Invoke(new MILATIA.NormGenericDelegate<bool>(InvokeEnabled), new object[] { enabled });
				return;
			}

			base.Enabled = enabled;
		}

		/// <summary>
		/// Runs Refresh on the UI thread and blocks the caller until the repaint is done.
		/// </summary>
		protected virtual void InvokeRefresh()
		{
			if (InvokeRequired)
			{
				Invoke(new MILATIA.NormDelegate(InvokeRefresh));
				return;
			}


			Refresh();
		}

		public override System.Windows.Forms.Cursor Cursor
		{
			get { return base.Cursor; }
			set { InvokeCursor(value); }
		}

		protected virtual void InvokeCursor(Cursor cursor)
		{
			if (InvokeRequired)
			{
				Invoke(new MILATIA.NormGenericDelegate<Cursor>(InvokeCursor), new object[] { cursor });
				return;
			}

			base.Cursor = cursor;
		}

		/// <summary>
		/// Adding, removing and clearing children are marshalled the same way as the property
		/// setters, because the Controls collection must be changed on the owning thread.
		/// </summary>
		public virtual void AddControl(Control control)
		{
			if (this.InvokeRequired)
			{
				Invoke(new MILATIA.NormGenericDelegate<Control>(AddControl), new object[] { control });
				return;
			}
			Controls.Add(control);
		}

		public virtual void RemoveControl(Control control)
		{
			if (this.InvokeRequired)
			{
				Invoke(new MILATIA.NormGenericDelegate<Control>(RemoveControl), new object[] { control });
				return;
			}

			Controls.Remove(control);
		}

		public virtual void ClearControls()
		{
			if (this.InvokeRequired)
			{
				Invoke(new MILATIA.NormDelegate(ClearControls));
				return;
			}
			Controls.Clear();
		}
		#endregion

		#region IManagedControl Members

		public virtual System.Windows.Forms.IWin32Window Owner
		{
			get { return _Owner; }
			set { _Owner = value; }
		}

		public void StyleChanged()
		{
			// Needs StyleManager set. The manager is given this control to restyle.
			StyleManager.ApplyStyle(this);
		}

		#endregion
	}
}
