/*
 * Adapts the Infragistics check editor so that rights, translated text and styles come from
 * external managers attached at runtime creation through the ControlManager attribute, and so that
 * Text, Visible, Enabled, Checked and Dispose are marshalled to the UI thread. On top of that, a
 * ReadOnly flag stops click and key handling from reaching the base class, while code can still
 * set Checked. RightsChanged resolves an action that RightsAction applies to Enabled or Visible,
 * and LanguageChanged reloads Text from the stored TextID.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Infragistics.Win.UltraWinEditors;

using MILATIA.Globalization;
using MILATIA.Security;
using MILATIA.Design;

namespace MILATIA.Windows.Forms.InfragisticsControls
{
	/// <summary>
	/// Summary description for ManagedUltraCheckEditor.
	/// </summary>
	public class ManagedUltraCheckEditor : UltraCheckEditor, IManagedControl  
	{
		#region Variablen

		/// <summary>Die TextID.</summary>
		protected int _tID;
		protected LanguageManager _lManager;

		protected RightsManager _rManager;
		protected List<int> _NeededRights;
		protected ERightsAction _RightsOkayAction = ERightsAction.UNDEFINED;
		protected ERightsAction _RightsFailedAction = ERightsAction.UNDEFINED;

		protected StyleManager _sManager;

		/// <summary>
		/// Read only by the click and key overrides below; it is independent of Enabled and of the
		/// rights actions.
		/// </summary>
		protected bool _ReadOnly;

		#endregion

		#region Konstruktoren/Destruktoren

		public ManagedUltraCheckEditor()
		{	
			_NeededRights = new List<int>();
		}

		#endregion

		#region Verwaltung

		/// <summary>
		/// The ControlManager attribute is read from this override through GetCurrentMethod and
		/// handed the editor; in the designer only the base call runs.
		/// </summary>
		[VersionControl("2006-06-06", EDeveloper.MILATIA, EChanges.OPTIMIZE, "Vereinfachung der Manager-Verwaltung")]
		[ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			
			if (this.DesignMode) return;

			ControlManagerAttribute[] attributes = (ControlManagerAttribute[])System.Reflection.MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
			if (attributes.Length != 0)
				attributes[0].OnCreateOwnerControl(this);
		}

		#endregion properties

		#region RightsManager

		[DefaultValue(null)]
		public RightsManager RightsManager
		{
			get{return this._rManager;}
			set{this._rManager = value;}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public List<int> NeededRights//Needed Rights <int>
		{
			get{return this._NeededRights;}
			set{this._NeededRights = value;}
		}

		[DefaultValue(ERightsAction.UNDEFINED)]
		public ERightsAction RightsFailedAction
		{
			get{return this._RightsFailedAction;}
			set{this._RightsFailedAction = value;}
		}

		[DefaultValue(ERightsAction.UNDEFINED)]
		public ERightsAction RightsOkayAction
		{
			get{return this._RightsOkayAction;}
			set{this._RightsOkayAction = value;}
		}

		/// <summary>
		/// Needs RightsManager to be set. Example: with HaveRights false for NeededRights and
		/// RightsFailedAction set to INVIS, Visible becomes false whatever the manager's failed
		/// action is; with UNDEFINED, the manager's action is used.
		/// </summary>
		public void RightsChanged()
		{
			if (this._rManager.HaveRights(this._NeededRights))
			{
				this.RightsAction = (_RightsOkayAction == ERightsAction.UNDEFINED) ? this._rManager.RightsOkayAction : _RightsOkayAction;
			}
			else
			{
				this.RightsAction = (_RightsFailedAction == ERightsAction.UNDEFINED) ? this._rManager.RightsFailedAction : _RightsFailedAction;
			}
		}		

		#endregion

		#region IManagedControl Member

		/// <summary>
		/// ENABLE and DISABLE are separate from ReadOnly, so a read-only box re-enabled by rights
		/// still ignores clicks and keys. Values outside the four cases change nothing.
		/// </summary>
		public ERightsAction RightsAction
		{
			set { switch (value)
				{
					case ERightsAction.ENABLE: this.Enabled=true;break;
					case ERightsAction.DISABLE: this.Enabled=false;break;
					case ERightsAction.VISIBLE: this.Visible=true;break;
					case ERightsAction.INVIS: this.Visible=false;break;
				}
			}
		}
		#endregion properties

		#region LanguageManager

		[DefaultValue(null)]
		public LanguageManager LanguageManager
		{
			get{return this._lManager;}
			set{this._lManager = value;}
		}

		/// <summary>
		/// Stores at least -1, so -4 becomes -1. Only ids above -1 are looked up, and only when a
		/// LanguageManager is already set; the default 0 is therefore fetched too.
		/// </summary>
		[VersionControl("2006-03-23", EDeveloper.MILATIA, EChanges.OPTIMIZE, "Es darf keine kleinere TextID als -1 geben")]
		[DefaultValue(0)]
		public int TextID
		{
			get{return this._tID;}
			set{if (value<-1) {this._tID=-1;} else {this._tID = value;}
				if ((this._lManager != null) && (_tID>-1))
				{
					this.Text = this._lManager.GetText(value);
				}
			}
		}

		/// <summary>
		/// The Language argument is unused; TextID -1 or a missing manager leaves Text unchanged.
		/// </summary>
		public void LanguageChanged(Language Language)
		{
			if ((this._tID>-1) && (this._lManager!=null))
			{
				this.Text = this._lManager.GetText(this._tID);
			}
		}

		#endregion properties

		#region StyleManager

		[DefaultValue(null)]
		public StyleManager StyleManager
		{
			get{return this._sManager;}
			set{this._sManager = value;}
		}

		[VersionControl("2007-03-22", EDeveloper.MILATIA, EChanges.BUGFIXING, "Gibt sonst kein ReadOnly")]
		public bool ReadOnly
		{
			get{return this._ReadOnly;}
			set{this._ReadOnly = value;}
		}

		/// <summary>
		/// This and the four overrides after it call the base handler only while ReadOnly is false.
		/// As a result, handlers for Click, DoubleClick, KeyDown, KeyPress and KeyUp receive
		/// nothing while the flag is set.
		/// </summary>
		[VersionControl("2007-03-22", EDeveloper.MILATIA, EChanges.BUGFIXING, "Auswertung von ReadOnly")]
		protected override void OnClick(EventArgs e)
		{
			if (!this._ReadOnly) base.OnClick (e);
		}
		[VersionControl("2007-03-22", EDeveloper.MILATIA, EChanges.BUGFIXING, "Auswertung von ReadOnly")]
		protected override void OnDoubleClick(EventArgs e)
		{
			if (!this._ReadOnly) base.OnDoubleClick(e);
		}
		[VersionControl("2007-03-22", EDeveloper.MILATIA, EChanges.BUGFIXING, "Auswertung von ReadOnly")]
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (!this._ReadOnly) base.OnKeyDown(e);
		}
		[VersionControl("2007-03-22", EDeveloper.MILATIA, EChanges.BUGFIXING, "Auswertung von ReadOnly")]
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!this._ReadOnly) base.OnKeyPress(e);
		}
		[VersionControl("2007-03-22", EDeveloper.MILATIA, EChanges.BUGFIXING, "Auswertung von ReadOnly")]
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (!this._ReadOnly) base.OnKeyUp(e);
		}
		#endregion properties


		#region Control specific Implementations

		#region Text
		
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				this.InvokeText(value);
			}
		}

		/// <summary>
		/// Invoke waits for the UI thread and runs this method again there, where base.Text is
		/// written.
		/// </summary>
		protected virtual void InvokeText(string text)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new NormStringDelegate(this.InvokeText), new object[]{text});
			}
			else
			{
				base.Text = text;
			}
		}

		#endregion


		#region Visible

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
		
		protected virtual void InvokeVisible(bool visible)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new NormGenericDelegate<bool>(this.InvokeVisible), new object[]{visible});
			}
			else
			{
				base.Visible = visible;
			}
		}

		#endregion


		#region Enabled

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
		
		protected virtual void InvokeEnabled(bool enabled)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new NormGenericDelegate<bool>(this.InvokeEnabled), new object[]{enabled});
			}
			else
			{
				base.Enabled = enabled;
			}
		}

		#endregion

		#region Checked
		
		/// <summary>
		/// Hides the base Checked with new, so only callers typed as this class get the
		/// marshalling. ReadOnly does not block this setter.
		/// </summary>
		public new bool Checked
		{
			get
			{
				return base.Checked;
			}
			set
			{
				this.InvokeChecked(value);
			}
		}

		protected virtual void InvokeChecked(bool value)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new NormGenericDelegate<bool>(this.InvokeChecked), new object[]{value});
			}
			else
			{
				base.Checked = value;
			}
		}

		#endregion


		/// <summary>
		/// The delegate binds to base.Dispose, so the UI thread runs the base implementation rather
		/// than this override.
		/// </summary>
		protected override  void Dispose(bool disposing) 
		{ 
			if (this.InvokeRequired)
			{
				this.Invoke(new NormGenericDelegate<bool>(base.Dispose), new object[]{disposing});
			}
			else
			{
				base.Dispose(disposing);
			}
		}

		#endregion

		/// <summary>
		/// Needs StyleManager to be set; the editor passes itself to ApplyStyle.
		/// </summary>
		public void StyleChanged()
		{
			this.StyleManager.ApplyStyle(this);
		}
	
	
	}
}
