/*
 * Gives the Infragistics drop-down button the same rights, language and style hooks as the other
 * managed controls, and lets Text, Visible, Enabled and Dispose be called from any thread.
 * OnCreateControl hands the button to its managers through the ControlManager attribute.
 * RightsChanged turns the rights check into an enable or show action, and TextID and
 * LanguageChanged pull the caption from the language manager. Writes to Text, Visible and Enabled
 * from another thread are passed to the owning thread before the base setters run.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win.Misc;

namespace MILATIA.Windows.Forms.InfragisticsControls
{
    /// <summary>
    /// Klasse für ein Button mit DropDownManagement, Rightmanagement, Multi-Language und Multi-Style
    /// </summary>
    public class ManagedUltraDropDownButton : UltraDropDownButton, IManagedControl
    {
        /// <summary>
        /// Non-null list from the start, so a rights check can run before any ids are added.
        /// </summary>
        public ManagedUltraDropDownButton()
        {
            _NeededRights = new List<int>();
        }

        #region Aggregation

        #region aggregated variables

        /// <summary>
        /// A value of -1 marks "no text": TextID and LanguageChanged only fetch a caption when this
        /// is above -1.
        /// </summary>
        protected int _tID;
        protected MILATIA.Globalization.LanguageManager _lManager;
        protected MILATIA.Security.RightsManager _rManager;
        protected MILATIA.Design.StyleManager _sManager;

        protected List<int> _NeededRights;
        protected MILATIA.Security.ERightsAction _RightsOkayAction = MILATIA.Security.ERightsAction.None;
        protected MILATIA.Security.ERightsAction _RightsFailedAction = MILATIA.Security.ERightsAction.None;

        #endregion

        #region create

        /// <summary>
        /// Outside the designer, reads the ControlManager attribute off this very override and lets
        /// it attach the button to the language, rights and style managers; no draw filter is set
        /// here.
        /// </summary>
        [VersionControl("2006-06-06", EDeveloper.Dennis, EChanges.Optimization, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (this.DesignMode)
                return;

            ControlManagerAttribute[] AttCreator = (ControlManagerAttribute[])System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);
            if (AttCreator.Length > 0)
                AttCreator[0].OnCreateOwnerControl(this);
        }

        #endregion

        #region Rights

        /// <summary>
        /// Rechte Manager
        /// </summary>
        [DefaultValue(null)]
        public MILATIA.Security.RightsManager RightsManager
        {
            get { return _rManager; }
            set { _rManager = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<int> NeededRights
        {
            get { return _NeededRights; }
            set { _NeededRights = value; }
        }

        [DefaultValue(MILATIA.Security.ERightsAction.None)]
        public MILATIA.Security.ERightsAction RightsFailedAction
        {
            get { return _RightsFailedAction; }
            set { _RightsFailedAction = value; }
        }

        [DefaultValue(MILATIA.Security.ERightsAction.None)]
        public MILATIA.Security.ERightsAction RightsOkayAction
        {
            get { return _RightsOkayAction; }
            set { _RightsOkayAction = value; }
        }

        /// <summary>
        /// The manager decides whether the needed rights are held; the control's own action is used
        /// unless it is None, in which case the manager's default applies. Requires RightsManager
        /// to be set.
        /// </summary>
        public void RightsChanged()
        {
            if (_rManager.HaveRights(_NeededRights))
                RightsAction = _RightsOkayAction == MILATIA.Security.ERightsAction.None ? _rManager.RightsOkayAction : _RightsOkayAction;
            else
                RightsAction = _RightsFailedAction == MILATIA.Security.ERightsAction.None ? _rManager.RightsFailedAction : _RightsFailedAction;
        }

        /// <summary>
        /// Write-only dispatcher: Enable/Disable set Enabled, Show/Hide set Visible, and None or
        /// any other value does nothing.
        /// </summary>
        public MILATIA.Security.ERightsAction RightsAction
        {
            set
            {
                switch (value)
                {
                    case MILATIA.Security.ERightsAction.Enable:
                        this.Enabled = true;
                        break;
                    case MILATIA.Security.ERightsAction.Disable:
                        this.Enabled = false;
                        break;
                    case MILATIA.Security.ERightsAction.Show:
                        this.Visible = true;
                        break;
                    case MILATIA.Security.ERightsAction.Hide:
                        this.Visible = false;
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        #region Multi-Language

        /// <summary>
        /// Sprach Manager
        /// </summary>
        [DefaultValue(null)]
        public MILATIA.Globalization.LanguageManager LanguageManager
        {
            get { return _lManager; }
            set { _lManager = value; }
        }

        /// <summary>
        /// Sprach ID
        /// </summary>
        [VersionControl("2006-03-23", EDeveloper.Dennis, EChanges.Optimization, "Es darf keine kleinere TextID als -1 geben")]
        [DefaultValue(0)]
        public int TextID
        {
            get { return _tID; }
            set
            {
                // Example: setting -3 stores -1 and fetches nothing; setting 12 stores 12 and, if
                // a language manager is assigned, sets Text to GetText(12) right away. Without a
                // manager, the id is only stored.
                if (value < -1)
                    _tID = -1;
                else
                    _tID = value;
                // Whenever this branch runs, value equals _tID, because any value below -1 was
                // clamped to -1 and fails the check.
                if (_lManager != null && _tID > -1)
                    this.Text = _lManager.GetText(value);
            }
        }

        /// <summary>
        /// ändert den angezeigten Text auf Wert der gültigen Sprache
        /// </summary>
        /// <param name="Language"></param>
        public void LanguageChanged(MILATIA.Globalization.Language Language)
		{
			// Re-reads the caption for the stored id; the Language argument is not used, so
			// GetText is relied on to answer in the new language. A language manager must be
			// assigned whenever the id is above -1.
			if (_tID > -1)
				this.Text = _lManager.GetText(_tID);
		}

		#endregion

		#region Multi-Style
		
		/// <summary>
		/// Stil Manager
		/// </summary>
		[DefaultValue(null)]
		public MILATIA.Design.StyleManager StyleManager
		{
			get { return _sManager; }
			set { _sManager = value; }
		}

		#endregion

		#endregion

		#region Thread-safe

		//Ref: http://www.codeproject.com/csharp/threadsafectrls1.asp
		//Ref: http://blogs.msdn.com/chrhart/archive/2005/04/01/403361.aspx

		//Text
		public override string Text
		{
			get { return base.Text; }
			// Caption writes from TextID and LanguageChanged also pass through here, so a language
			// switch raised on a worker thread still updates the caption on the UI thread.
			set { InvokeText(value); }
		}
		protected virtual void InvokeText(string text)
		{
			// Invoke re-enters this method on the owning thread, where InvokeRequired is false,
			// and blocks until base.Text is set.
			if (this.InvokeRequired)
				this.Invoke(new NormStringDelegate(InvokeText), new object[] { text });
			else
				base.Text = text;
		}
		//Visible
		public bool Visible
		{
			get { return base.Visible; }
			// Marshalled like Text; Show and Hide from RightsAction land here.
			set { InvokeVisible(value); }
		}
		protected virtual void InvokeVisible(bool visible)
		{
			if (this.InvokeRequired)
				this.Invoke(new NormGenericDelegate<bool>(InvokeVisible), new object[] { visible });
			else
				base.Visible = visible;
		}
		//Enabled
		public bool Enabled
		{
			get { return base.Enabled; }
			// Marshalled like Text; Enable and Disable from RightsAction land here.
			set { InvokeEnabled(value); }
		}
		protected virtual void InvokeEnabled(bool enabled)
		{
			if (this.InvokeRequired)
				this.Invoke(new NormGenericDelegate<bool>(InvokeEnabled), new object[] { enabled });
			else
				base.Enabled = enabled;
		}

		/// <summary>
		///  Exceptionsichere Behandlung des Dispose über Invoke
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Binding the delegate to base.Dispose makes the marshalled call a non-virtual call to
			// the base implementation, so it does not loop back into this override.
			if (this.InvokeRequired)
				this.Invoke(new NormGenericDelegate<bool>(base.Dispose), new object[] { disposing });
			else
				base.Dispose(disposing);
		}

		#endregion

		#region IManagedControl implementiert

		/// <summary>
		/// wird nach der Änderung des Stil aufgerufen
		/// </summary>
		public void StyleChanged()
		{
			// Passes the button to the style manager; StyleManager must be assigned first.
			StyleManager.ApplyStyle(this);
		}

		#endregion
	}
}
