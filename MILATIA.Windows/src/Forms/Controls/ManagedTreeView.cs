/*
 * Extends the tree view with language, rights and style manager hooks, and with members that can
 * be called from threads other than the one owning its window. Once its handle exists outside the
 * designer, OnCreateControl reads the ControlManagerAttribute declared on that method and passes
 * the control to it. The managers then call RightsChanged, LanguageChanged and StyleChanged. Text,
 * Visible, Enabled, Dispose and the node helpers follow one pattern: when InvokeRequired is true,
 * they call themselves again through Invoke, which blocks the caller until the UI thread runs the
 * else branch.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILATIA.Globalization;
using MILATIA.Design;
using MILATIA.Security;
using Infragistics.Win.UltraWinTree;
using MILATIA;

namespace MILATIA.Windows.Forms.Controls
{
    [ToolboxBitmap(typeof(TreeView))]
    [ToolboxItem(true)]
    public class ManagedTreeView : TreeView, IManagedControl
    {
        /// <summary>
        /// Text identifier. TextID clamps values below -1 to -1, and -1 disables language lookups.
        /// </summary>
        protected int _tID = 0;
        protected LanguageManager _lManager;
        protected RightsManager _rManager;
        protected StyleManager _sManager;
        protected List<int> _NeededRights;
        protected ERightsAction _RightsOkayAction = ERightsAction.Default;
        protected ERightsAction _RightsFailedAction = ERightsAction.Default;

        public ManagedTreeView()
            : base()
        {
            _NeededRights = new List<int>();
        }

        [VersionControl("2006-06-06", EDeveloper.RenéSchiller, EChanges.Erweitert, "Vereinfachung der Manager-Verwaltung")]
        [ControlManager(UseLanguageManager=true, UseRightsManager=true, UseStyleManager=true)]
        protected override void OnCreateControl()
        {
            // The base handling runs even in the designer; only the manager setup below is skipped
            // there.
            base.OnCreateControl();

            if (DesignMode)
            {
                return;
            }

            // GetCurrentMethod resolves to this OnCreateControl, so the attribute read is the one
            // declared on it.
            ControlManagerAttribute[] cm = (ControlManagerAttribute[])System.Reflection.MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(ControlManagerAttribute), false);

            if (cm.Length > 0)
            {
                // Unlike the toolbar items, the tree view is itself a Control, so no owner control
                // is passed.
                cm[0].OnCreateOwnerControl(this);
            }
        }
       
        #region IManagedControl Members

        [DefaultValue(null)]
        public RightsManager RightsManager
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

        public void RightsChanged()
        {
            // The control's own action is used unless it is Default. Example: RightsFailedAction
            // Default with the manager's Hide gives Hide; RightsFailedAction Disable gives
            // Disable.
            if (_rManager.HaveRights(_NeededRights))
            {
                RightsAction = _RightsOkayAction == ERightsAction.Default ? _rManager.RightsOkayAction : _RightsOkayAction;
            }
            else
            {
                RightsAction = _RightsFailedAction == ERightsAction.Default ? _rManager.RightsFailedAction : _RightsFailedAction;
            }
        }

        public ERightsAction RightsAction
        {
            set
            {
                switch (value)
                {
                    case ERightsAction.Enable:
                        Enabled = true;
                        break;

                    case ERightsAction.Disable:
                        Enabled = false;
                        break;

                    case ERightsAction.Show:
                        // Inside this class, Visible and Enabled name the thread-marshalling
                        // properties declared below, so these assignments also go through Invoke
                        // when needed.
                        Visible = true;
                        break;

                    case ERightsAction.Hide:
                        Visible = false;
                        break;
                }
            }
        }

        [DefaultValue(null)]
        public LanguageManager LanguageManager
        {
            get { return _lManager; }
            set { _lManager = value; }
        }

        [VersionControl("2006-03-23", EDeveloper.RenéSchiller, EChanges.Erweitert, "Es darf keine kleinere TextID als -1 geben")]
        [DefaultValue(0)]
        public int TextID
        {
            set
            {
                // Example: -3 is stored as -1 with no lookup. 7 is stored and, with a language
                // manager attached, Text becomes entry 7, routed through InvokeText.
                if (value < -1)
                    _tID = -1;
                else
                    _tID = value;

                if (_lManager != null && _tID > -1)
                    this.Text = _lManager.GetText(value);
            }
            get { return _tID; }
        }

        public void LanguageChanged(Language Language)
        {
            // TextID -1 leaves the current text untouched on a language switch.
            if (_tID > -1)
                this.Text = _lManager.GetText(_tID);
        }

        [DefaultValue(null)]
        public StyleManager StyleManager
        {
            get { return _sManager; }
            set { _sManager = value; }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Text is virtual on Control, so every assignment, including those made by base
                // class code, is routed through InvokeText.
                InvokeText(value);
            }
        }

        protected virtual void InvokeText(string text)
        {
            if (this.InvokeRequired)
            {
                // Invoke runs this same method on the UI thread, where InvokeRequired is false and
                // base.Text is set; the caller waits until it finishes.
                this.Invoke(new NormStringDelegate(InvokeText), text);
            }
            else
            {
                base.Text = text;
            }
        }

        public bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                InvokeVisible(value);
            }
        }

        /// <summary>
        /// Same pattern as InvokeText: move the call to the UI thread, then set the base property.
        /// </summary>
        protected virtual void InvokeVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormGenericDelegate<bool>(InvokeVisible), visible);
            }
            else
            {
                base.Visible = visible;
            }
        }

        public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                InvokeEnabled(value);
            }
        }

        protected virtual void InvokeEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormGenericDelegate<bool>(InvokeEnabled), enabled);
            }
            else
            {
                base.Enabled = enabled;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (this.InvokeRequired)
            {
                // Disposal is also moved onto the UI thread, because the window handle must be
                // destroyed by the thread that created it.
                this.Invoke(new NormGenericDelegate<bool>(Dispose), disposing);
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The node helpers let worker threads change Nodes; the caller blocks until the UI thread
        /// has applied the change.
        /// </summary>
        public virtual void AddNode(TreeNode node)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormGenericDelegate<TreeNode>(AddNode), node);
            }
            else
            {
                Nodes.Add(node);
            }
        }

        public virtual void RemoveNode(TreeNode node)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormGenericDelegate<TreeNode>(RemoveNode), node);
            }
            else
            {
                Nodes.Remove(node);
            }
        }

        public virtual void ClearNodes()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormDelegate(ClearNodes));
            }
            else
            {
                Nodes.Clear();
            }
        }

        public virtual void ExpandAll()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormDelegate(ExpandAll));
            }
            else
            {
                // base.ExpandAll calls TreeView's method directly, so this does not call itself
                // again.
                base.ExpandAll();
            }
        }

        public virtual void CollapseAll()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NormDelegate(CollapseAll));
            }
            else
            {
                base.CollapseAll();
            }
        }
        #endregion

        #region IManagedControl Members


        public void StyleChanged()
        {
          // Applies the current style to the whole tree view; like the other handlers, it expects
          // the manager to be assigned before it is called.
          StyleManager.ApplyStyle(this);
        }
        #endregion
    }
}
