/*
 * Adapts the Infragistics date-time editor so that rights and styles come from external managers
 * attached at runtime creation, and so that Text, Visible, Enabled, Value, Refresh and Dispose can
 * be used from any thread. It does no translation: TextID is only stored, and LanguageChanged does
 * nothing. OnCreateControl hands the editor to the ControlManager attribute and then installs a
 * NoFocusRect draw filter. RightsChanged resolves an action that RightsAction turns into an
 * Enabled or Visible change, and each of those changes is marshalled with Invoke.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;

using MILATIA.Globalization;
using MILATIA.Design;
using MILATIA.Security;

namespace MILATIA.Windows.Forms.InfragisticsControls
{
	/// <summary>
	/// Summary description for ManagedUltraDateTimeEditor.
	/// </summary>
	public class ManagedUltraDateTimeEditor : UltraDateTimeEditor, IManagedControl  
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

		#endregion

		#region Konstruktoren/Destruktoren

		public ManagedUltraDateTimeEditor()
		{
			_NeededRights = new List<int>();
		}

		#endregion

		#region Verwaltung

		/// <summary>
		/// Outside the designer, the attribute read from this override gets the editor first and
		/// the draw filter is set last, so it replaces any DrawFilter already in place at that
		/// point. In the designer, neither step runs.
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

            this.DrawFilter = new InfragisticsControls.NoFocusRect();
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
		/// Needs RightsManager to be set. A control-level action of UNDEFINED falls back to the
		/// manager's; any other value overrides it for this editor alone.
		/// </summary>
		public void RightsChanged()
		{
			if (this._rManager.HaveRights(this._NeededRights))
			{
				this.RightsAction = (this._RightsOkayAction == ERightsAction.UNDEFINED) ? this._rManager.RightsOkayAction : _RightsOkayAction;
			}
			else
			{
				this.RightsAction = (_RightsFailedAction == ERightsAction.UNDEFINED) ? this._rManager.RightsFailedAction : _RightsFailedAction;
			}
		}		

		#endregion

		#region IManagedControl Member

		/// <summary>
		/// Write-only. Only the four listed values act, each on either Enabled or Visible through
		/// the marshalling properties.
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
		/// Only clamped and stored: -3 becomes -1 and 5 stays 5. No text is fetched here or in
		/// LanguageChanged, so Text is left as it is.
		/// </summary>
		[VersionControl("2006-03-23", EDeveloper.MILATIA, EChanges.OPTIMIZE, "Es darf keine kleinere TextID als -1 geben")]
		[DefaultValue(0)]
		public int TextID
		{
			get{return this._tID;}
			set{if (value<-1) {this._tID=-1;} else {this._tID = value;}}
		}

		/// <summary>
		/// Empty, so a language switch leaves the editor's text and value unchanged.
		/// </summary>
		public void LanguageChanged(Language Language)
		{
		}

		#endregion properties

		#region StyleManager

		[DefaultValue(null)]
		public StyleManager StyleManager
		{
			get{return this._sManager;}
			set{this._sManager = value;}
		}

		#endregion

		#region Control specific Implementations

		#region Text
		
		/// <summary>
		/// Writes go through InvokeText so that background threads can set the text; reads use
		/// base.Text directly.
		/// </summary>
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


		/// <summary>
		/// The delegate is bound to base.Dispose, so the marshalled call runs the base
		/// implementation and not this override.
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

        #region Refresh

        /// <summary>
        /// Public entry point for a repaint from another thread. It calls itself through Invoke
        /// when needed and calls base.Refresh on the UI thread.
        /// </summary>
        public virtual void InvokeRefresh()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormDelegate(this.InvokeRefresh));
            }
            else
            {
                base.Refresh();
            }
        }

        #endregion


        #region Value

        /// <summary>
        /// Hides the base Value with new. Writes go through InvokeValue but reads do not, and
        /// callers holding the editor as UltraDateTimeEditor bypass the marshalling.
        /// </summary>
        public new object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                this.InvokeValue(value);
            }
        }

        /// <summary>
        /// Invoke waits for the UI thread, so the new value is in place when the setter returns.
        /// </summary>
        protected virtual void InvokeValue(object value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormGenericDelegate<object>(this.InvokeValue), new object[] { value });
            }
            else
            {
                base.Value = value;
            }
        }

        #endregion


		#endregion

		/// <summary>
		/// Needs StyleManager to be set; ApplyStyle receives this editor.
		/// </summary>
		public void StyleChanged()
		{
			this.StyleManager.ApplyStyle(this);
		}
	}
}
