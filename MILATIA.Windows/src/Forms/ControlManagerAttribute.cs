/*
 * Applies to a managed control, when it is created, the language, rights and style managers chosen
 * by this attribute's flags. Any chosen manager the control lacks is taken from the nearest
 * IManagedForm ancestor, or from the given parent control when no such form is found and that
 * parent is itself an IManagedControl. Managers already set on the control are never replaced. For
 * each chosen manager that ends up set, the control's change callback is subscribed, removed again
 * when the control is disposed, and run once right away.
 */
using System;
using System.Net.Sockets;
using MILATIA.Globalization;
using System.Windows.Forms;

namespace MILATIA.Windows.Forms
{
[AttributeUsage(AttributeTargets.Method,
  AllowMultiple = false, Inherited = false)]
	public class ControlManagerAttribute : Attribute
{
	#region Member Variables
	/// <summary>
	/// The flags choose which managers OnCreateOwnerControl fills in and subscribes to; with all
	/// three false the method does nothing.
	/// </summary>
	private bool _UseLanguageManager;
	private bool _UseRightsManager;
	private bool _UseStyleManager;
	#endregion Member Variables

	#region Properties
	public bool UseLanguageManager
	{
		get { return _UseLanguageManager; }
		set { _UseLanguageManager = value; }
	}

	public bool UseRightsManager
	{
		get { return _UseRightsManager; }
		set { _UseRightsManager = value; }
	}

	public bool UseStyleManager
	{
		get { return _UseStyleManager; }
		set { _UseStyleManager = value; }
	}
	#endregion Properties

	public ControlManagerAttribute()
	{
	}

	/// <summary>
	/// Passing null makes the ancestor search start at the control itself.
	/// </summary>
	public void OnCreateOwnerControl(IManagedControl control)
	{
		this.OnCreateOwnerControl(control, null);
	}

	public void OnCreateOwnerControl(IManagedControl control, Control parentControl)
	{
		IManagedForm parentMngForm = null;

		// The parent tree is searched only when at least one chosen manager is still missing on
		// the control.
		if ((_UseLanguageManager && control.LanguageManager == null) ||
			(_UseRightsManager && control.RightsManager == null) ||
			(_UseStyleManager && control.StyleManager == null))
		{
			if (parentControl == null)
				parentMngForm = ParentFinder.FindParentWithInterface(typeof(IManagedForm), control as Control) as IManagedForm;
			else
				parentMngForm = ParentFinder.FindParentWithInterface(typeof(IManagedForm), parentControl) as IManagedForm;
		}

		// A found IManagedForm takes precedence; the parent control is used only as a fallback
		// when no form was found.
		if (parentMngForm != null)
		{
			if (_UseLanguageManager && control.LanguageManager == null)
				control.LanguageManager = parentMngForm.LanguageManager;
			if (_UseRightsManager && control.RightsManager == null)
				control.RightsManager = parentMngForm.RightsManager;
			if (_UseStyleManager && control.StyleManager == null)
				control.StyleManager = parentMngForm.StyleManager;
		}
		else if (parentControl != null && parentControl is IManagedControl)
		{
			if (_UseLanguageManager && control.LanguageManager == null)
				control.LanguageManager = ((IManagedControl)parentControl).LanguageManager;
			if (_UseRightsManager && control.RightsManager == null)
				control.RightsManager = ((IManagedControl)parentControl).RightsManager;
			if (_UseStyleManager && control.StyleManager == null)
				control.StyleManager = ((IManagedControl)parentControl).StyleManager;
		}

		// Null when the control is not an IComponent; in that case no Disposed handler is added,
		// and the subscriptions stay on the managers.
		System.ComponentModel.IComponent ownerControl = control as System.ComponentModel.IComponent;

		if (_UseLanguageManager && control.LanguageManager != null)
		{
			// Capturing the manager in a local makes the Disposed handler unsubscribe from this
			// same manager, even if the control's property is later reassigned.
			var languageManager = control.LanguageManager;
			LanguageChangedDelegate languageHandler = new LanguageChangedDelegate(control.LanguageChanged);
			languageManager.LanguageChanged += languageHandler;
			if (ownerControl != null)
				ownerControl.Disposed += delegate { languageManager.LanguageChanged -= languageHandler; };
			// Assigning TextID to itself runs its setter once, now that a language manager is in
			// place.
			control.TextID = control.TextID;
		}
		
		if (_UseRightsManager && control.RightsManager != null)
		{
			var rightsManager = control.RightsManager;
			NormDelegate rightsHandler = new NormDelegate(control.RightsChanged);
			rightsManager.RightsChanged += rightsHandler;
			if (ownerControl != null)
				ownerControl.Disposed += delegate { rightsManager.RightsChanged -= rightsHandler; };
			// Running the handler once lets the control reflect the current rights without waiting
			// for the first RightsChanged event.
			control.RightsChanged();
		}
		
		if (_UseStyleManager && control.StyleManager != null)
		{
			var styleManager = control.StyleManager;
			NormDelegate styleHandler = new NormDelegate(control.StyleChanged);
			styleManager.StyleChanged += styleHandler;
			if (ownerControl != null)
				ownerControl.Disposed += delegate { styleManager.StyleChanged -= styleHandler; };
			control.StyleChanged();
		}
	}
}
}
