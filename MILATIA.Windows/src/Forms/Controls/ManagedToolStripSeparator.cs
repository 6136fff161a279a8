/*
 * Connects a toolbar separator to the rights and style managers, without the language support the
 * other managed controls carry. On its first paint outside the designer, it finds the control
 * hosting its strip and takes any missing manager from the nearest IManagedForm ancestor. It then
 * subscribes to the managers' change events and applies the current rights and style at once.
 * RightsChanged picks an action from the separator's settings or the manager's defaults, and
 * ChangeStatus applies it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using MILATIA;
using MILATIA.Design;
using MILATIA.Globalization;
using MILATIA.Security;

namespace MILATIA.Windows.Forms.Controls
{
    [ToolboxBitmap(typeof(ToolStripSeparator))]
    public class ManagedToolStripSeparator : ToolStripSeparator
    {
        protected RightsManager _rManager;
        protected List<int> _NeededRights;
        protected StyleManager _sManager;

        protected ERightsAction _RightsOkayAction = ERightsAction.Default;
        protected ERightsAction _RightsFailedAction = ERightsAction.Default;

        /// <summary>
        /// Makes sure the manager lookup and event subscriptions in OnPaint happen only once, so
        /// handlers are not attached again on each repaint.
        /// </summary>
        protected bool _FirstPaint = true;

        public ManagedToolStripSeparator()
            : base()
        {
            _NeededRights = new List<int>();
        }

        [VersionControl("2006-06-06", EDeveloper.RenéSchiller, EChanges.Erweitert, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager = true, UseRightsManager = true, UseStyleManager = true)]
        
        protected override void OnPaint(PaintEventArgs e)
        {
                if (_FirstPaint & !DesignMode)
                {
                    _FirstPaint = false;

                    IManagedForm _IManaged_Form = null;
                    Control _OwnerControl = ParentFinder.FindParentFromToolStripItem(this);


                    // The form is searched only when at least one manager was not assigned
                    // directly; a manager set on the separator takes precedence over the form's.
                    if ((_rManager == null) || (_sManager == null))
                    {
                        _IManaged_Form = (ParentFinder.FindParentWithInterface(typeof(IManagedForm), _OwnerControl) as IManagedForm);
                    }

                    // If no IManagedForm ancestor is found, both checks below leave the fields
                    // null and the matching setup is skipped.
                    if ((_rManager == null) && (_IManaged_Form != null))
                    {
                        _rManager = _IManaged_Form.RightsManager;
                    }

                    if ((_sManager == null) && (_IManaged_Form != null))
                    {
                        _sManager = _IManaged_Form.StyleManager;
                    }

                    if (_rManager != null)
                    {
                        _rManager.RightsChanged += new NormDelegate(RightsChanged);
                        // A new delegate for the same instance and method compares equal, so this
                        // removes the handler added above when the separator is disposed.
                        Disposed += delegate { _rManager.RightsChanged -= new NormDelegate(RightsChanged); };
                        // Called once directly so the separator reflects the current rights before
                        // the next change event arrives.
                        RightsChanged();
                    }

                    if (_sManager != null)
                    {
                        _sManager.StyleChanged += new NormDelegate(StyleChanged);
                        Disposed += delegate { _sManager.StyleChanged -= new NormDelegate(StyleChanged); };
                        StyleChanged();
                    }
                }

            base.OnPaint(e);
        }

        public void RightsChanged()
        {
            if (_rManager.HaveRights(_NeededRights))
            {
                // Example: with RightsOkayAction left at Default, the rights manager's
                // RightsOkayAction is used; any other value on the separator takes its place.
                ChangeStatus(_RightsOkayAction == ERightsAction.Default ? _rManager.RightsOkayAction : _RightsOkayAction);
            }
            else
            {
                ChangeStatus(_RightsFailedAction == ERightsAction.Default ? _rManager.RightsFailedAction : _RightsFailedAction);
            }
        }

        void ChangeStatus(ERightsAction action)
        {
            switch (action)
            {
                case ERightsAction.Enable:
                    Enabled = true;
                    break;

                case ERightsAction.Disable:
                    Enabled = false;
                    break;

                // Available, unlike Visible, decides whether the item is laid out on its strip.
                // Default or any other unlisted value falls through with no change.
                case ERightsAction.Show:
                    Available = true;
                    break;

                case ERightsAction.Hide:
                    Available = false;
                    break;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<int> NeededRights
        {
            get { return _NeededRights; }
            set { _NeededRights = value; }
        }

        [DefaultValue(ERightsAction.Default)]
        public ERightsAction RightsFailedAction
        {
            get { return _RightsFailedAction; }
            set { _RightsFailedAction = value; }
        }

        [DefaultValue(ERightsAction.Default)]
        public ERightsAction RightsOkayAction
        {
            get { return _RightsOkayAction; }
            set { _RightsOkayAction = value; }
        }

        [DefaultValue(null)]
        public RightsManager RightsManager
        {
            get { return _rManager; }
            set { _rManager = value; }
        }

        [DefaultValue(null)]
        public StyleManager StyleManager
        {
            get { return _sManager; }
            set { _sManager = value; }
        }

        public void StyleChanged()
        {
            // Goes through the StyleManager property, which returns the same field that OnPaint
            // may have filled from the form.
            StyleManager.ApplyStyle(this);
        }
    }
}
