using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MILATIA.Cryptography;
using MILATIA.Windows.Forms;

namespace MILATIA.WinApp.Updater
{
    /// <summary>
    /// Helper form for messages invoked in worker thread
    /// </summary>
    public class HelpForm : ManagedForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public HelpForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A borderless 2x2 form without an icon, used as owner and UI-thread anchor for message
        /// boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ClientSize = new System.Drawing.Size(2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MILATIA.WinApp.Updater";
            this.TextID = 1;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Off the UI thread the call is passed through Invoke, which waits for the box to close.
        /// The value returned on that path is the result of the box shown on the UI thread.
        /// </summary>
        public DialogResult ShowMessageBox(int TextID, int CaptionID, MessageBoxButtons MB, MessageBoxIcon Icon)
        {

            DialogResult dlgResult = DialogResult.None;

            if (InvokeRequired)
            {
                MessageBoxDelegate messageBoxInvoker = new MessageBoxDelegate(ShowMessageBox);
                dlgResult = (DialogResult)Invoke(messageBoxInvoker, new object[] { TextID, CaptionID, MB, Icon });
            }
            else
            {
                if (!Program._ArgApp.NoMessage) dlgResult = ManagedMessageBox.Show(FormMain._languageManager, this, TextID, CaptionID, MB, Icon);
            }

            return dlgResult;
        }

    }
}
