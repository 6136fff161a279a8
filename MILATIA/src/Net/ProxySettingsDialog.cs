/*
 * A modal Windows Forms dialog that edits a Proxy object. The ProxySettings setter loads a Proxy
 * into radio buttons and text boxes, and the getter builds a new Proxy from whatever the controls
 * hold. The radio-button handlers enable the custom server or credential group only while its
 * Custom option is checked, and clear those fields otherwise. Captions are replaced from an
 * optional dictionary when the form's controls are created. Save checks the required fields before
 * it closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILATIA.Net
{
	public class ProxySettingsDialog : Form
	{
		/// <summary>
		/// Has no control of its own: the value read by the setter is passed back unchanged by the
		/// getter, so the flag survives editing.
		/// </summary>
		private bool _UseProxy;

		private IContainer components;

		private GroupBox GB_Server;

		private GroupBox GB_Server_Custom;

		private TextBox Txt_Server;

		private Label Lab_Server;

		private RadioButton RB_Server_Custom;

		private RadioButton RB_Server_IE;

		private GroupBox GB_Auth;

		private Button But_Save;

		private GroupBox GB_Auth_Custom;

		private TextBox Txt_Domain;

		private Label Lab_Domain;

		private TextBox Txt_Password;

		private Label Lab_Password;

		private TextBox Txt_Username;

		private Label Lab_Username;

		private RadioButton RB_Auth_Custom;

		private RadioButton RB_Auth_Windows;

		private RadioButton RB_Auth_None;

		/// <summary>
		/// Caption overrides keyed by control; never null, because the constructor creates an empty
		/// dictionary and the Texte setter ignores null.
		/// </summary>
		private Dictionary<EProxySettingsBez, string> _Texte;

		public Proxy ProxySettings
		{
			get
			{
				// A new Proxy is built on every read. The address and credentials are copied,
				// trimmed, only for the Custom options; otherwise they keep whatever a new Proxy
				// holds.
				Proxy proxy = new Proxy();
				proxy.UseProxy = _UseProxy;
				if (RB_Server_IE.Checked)
				{
					proxy.ProxyMode = EProxyMode.IE;
				}
				else if (RB_Server_Custom.Checked)
				{
					proxy.ProxyMode = EProxyMode.Custom;
					proxy.ProxyAdress = Txt_Server.Text.Trim();
				}
				if (RB_Auth_None.Checked)
				{
					proxy.ProxyAuthMode = EProxyAuthMode.None;
				}
				else if (RB_Auth_Windows.Checked)
				{
					proxy.ProxyAuthMode = EProxyAuthMode.Windows;
				}
				else if (RB_Auth_Custom.Checked)
				{
					proxy.ProxyAuthMode = EProxyAuthMode.Custom;
					proxy.ProxyUserName = Txt_Username.Text.Trim();
					proxy.ProxyUserPassword = Txt_Password.Text.Trim();
					proxy.ProxyDomain = Txt_Domain.Text.Trim();
				}
				return proxy;
			}
			set
			{
				// A null value is treated as a new Proxy, so the controls take its default modes.
				Proxy proxy = ((value == null) ? new Proxy() : value);
				_UseProxy = proxy.UseProxy;
				// A mode matched by no case leaves the radio buttons as they were. Setting Checked
				// raises the CheckedChanged handlers, which enable or disable the custom groups.
				switch (proxy.ProxyMode)
				{
				case EProxyMode.IE:
					RB_Server_IE.Checked = true;
					break;
				case EProxyMode.Custom:
					RB_Server_Custom.Checked = true;
					Txt_Server.Text = proxy.ProxyAdress;
					break;
				}
				switch (proxy.ProxyAuthMode)
				{
				case EProxyAuthMode.None:
					RB_Auth_None.Checked = true;
					break;
				case EProxyAuthMode.Windows:
					RB_Auth_Windows.Checked = true;
					break;
				case EProxyAuthMode.Custom:
					// The text boxes are filled after the Checked change, so any clearing done by
					// the handler happens before the values are loaded.
					RB_Auth_Custom.Checked = true;
					Txt_Username.Text = proxy.ProxyUserName;
					Txt_Password.Text = proxy.ProxyUserPassword;
					Txt_Domain.Text = proxy.ProxyDomain;
					break;
				}
			}
		}

		/// <summary>
		/// Write-only; a null value keeps the previous dictionary. OnCreateControl reads it, so it
		/// must be set before the dialog is shown.
		/// </summary>
		public Dictionary<EProxySettingsBez, string> Texte
		{
			set
			{
				if (value != null)
				{
					_Texte = value;
				}
			}
		}

		public ProxySettingsDialog()
		{
			_Texte = new Dictionary<EProxySettingsBez, string>();
			InitializeComponent();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			GB_Server.Text = GetCorrectText(EProxySettingsBez.GB_Server, GB_Server.Text);
			RB_Server_IE.Text = GetCorrectText(EProxySettingsBez.RB_Server_IE, RB_Server_IE.Text);
			RB_Server_Custom.Text = GetCorrectText(EProxySettingsBez.RB_Server_Custom, RB_Server_Custom.Text);
			GB_Server_Custom.Text = GetCorrectText(EProxySettingsBez.GB_Server_Custom, GB_Server_Custom.Text);
			Lab_Server.Text = GetCorrectText(EProxySettingsBez.Lab_Server, Lab_Server.Text);
			GB_Auth.Text = GetCorrectText(EProxySettingsBez.GB_Auth, GB_Auth.Text);
			RB_Auth_None.Text = GetCorrectText(EProxySettingsBez.RB_Auth_None, RB_Auth_None.Text);
			RB_Auth_Windows.Text = GetCorrectText(EProxySettingsBez.RB_Auth_Windows, RB_Auth_Windows.Text);
			RB_Auth_Custom.Text = GetCorrectText(EProxySettingsBez.RB_Auth_Custom, RB_Auth_Custom.Text);
			GB_Auth_Custom.Text = GetCorrectText(EProxySettingsBez.GB_Auth_Custom, GB_Auth_Custom.Text);
			Lab_Username.Text = GetCorrectText(EProxySettingsBez.Lab_Username, Lab_Username.Text);
			Lab_Password.Text = GetCorrectText(EProxySettingsBez.Lab_Password, Lab_Password.Text);
			Lab_Domain.Text = GetCorrectText(EProxySettingsBez.Lab_Domain, Lab_Domain.Text);
			But_Save.Text = GetCorrectText(EProxySettingsBez.But_Save, But_Save.Text);
			Text = GetCorrectText(EProxySettingsBez.Form, Text);
		}

		/// <summary>
		/// Returns the dictionary entry for id, else bez; for example, with no But_Save entry the
		/// button keeps "Save".
		/// </summary>
		private string GetCorrectText(EProxySettingsBez id, string bez)
		{
			if (_Texte.ContainsKey(id))
			{
				return _Texte[id];
			}
			return bez;
		}

		/// <summary>
		/// Shared by both server buttons and raised for the one being unchecked as well as the one
		/// being checked.
		/// </summary>
		private void RB_Server_CheckedChanged(object sender, EventArgs e)
		{
			if (RB_Server_IE.Checked)
			{
				Txt_Server.Text = "";
				GB_Server_Custom.Enabled = false;
			}
			else if (RB_Server_Custom.Checked)
			{
				GB_Server_Custom.Enabled = true;
			}
		}

		private void RB_Auth_CheckedChanged(object sender, EventArgs e)
		{
			// Choosing None or Windows discards typed credentials, so the getter never sees stale
			// values.
			if (RB_Auth_None.Checked || RB_Auth_Windows.Checked)
			{
				Txt_Username.Text = "";
				Txt_Password.Text = "";
				Txt_Domain.Text = "";
				GB_Auth_Custom.Enabled = false;
			}
			else if (RB_Auth_Custom.Checked)
			{
				GB_Auth_Custom.Enabled = true;
			}
		}

		private void But_Save_Click(object sender, EventArgs e)
		{
			// Only the first failing check is shown and the dialog stays open; a server of "  "
			// trims to length 0 and fails. Password and domain are optional.
			if (RB_Server_Custom.Checked && Txt_Server.Text.Trim().Length < 1)
			{
				MessageBox.Show(this, GetCorrectText(EProxySettingsBez.Error_Enter_Server, "Please enter an Proxyserver!"), GetCorrectText(EProxySettingsBez.Error, "Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (RB_Auth_Custom.Checked && Txt_Username.Text.Trim().Length < 1)
			{
				MessageBox.Show(this, GetCorrectText(EProxySettingsBez.Error_Enter_Username, "Please enter an Username!"), GetCorrectText(EProxySettingsBez.Error, "Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The defaults, IE and None checked with both custom groups disabled, match the state the
		/// handlers would produce; every text box accepts up to 255 characters.
		/// </summary>
		private void InitializeComponent()
		{
			GB_Server = new GroupBox();
			GB_Server_Custom = new GroupBox();
			Txt_Server = new TextBox();
			Lab_Server = new Label();
			RB_Server_Custom = new RadioButton();
			RB_Server_IE = new RadioButton();
			GB_Auth = new GroupBox();
			GB_Auth_Custom = new GroupBox();
			Txt_Domain = new TextBox();
			Lab_Domain = new Label();
			Txt_Password = new TextBox();
			Lab_Password = new Label();
			Txt_Username = new TextBox();
			Lab_Username = new Label();
			RB_Auth_Custom = new RadioButton();
			RB_Auth_Windows = new RadioButton();
			RB_Auth_None = new RadioButton();
			But_Save = new Button();
			GB_Server.SuspendLayout();
			GB_Server_Custom.SuspendLayout();
			GB_Auth.SuspendLayout();
			GB_Auth_Custom.SuspendLayout();
			SuspendLayout();
			GB_Server.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			GB_Server.Controls.Add(GB_Server_Custom);
			GB_Server.Controls.Add(RB_Server_Custom);
			GB_Server.Controls.Add(RB_Server_IE);
			GB_Server.Location = new Point(12, 12);
			GB_Server.Name = "GB_Server";
			GB_Server.Size = new Size(349, 117);
			GB_Server.TabIndex = 0;
			GB_Server.TabStop = false;
			GB_Server.Text = "Server-Settings";
			GB_Server_Custom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			GB_Server_Custom.Controls.Add(Txt_Server);
			GB_Server_Custom.Controls.Add(Lab_Server);
			GB_Server_Custom.Enabled = false;
			GB_Server_Custom.Location = new Point(6, 65);
			GB_Server_Custom.Name = "GB_Server_Custom";
			GB_Server_Custom.Size = new Size(337, 46);
			GB_Server_Custom.TabIndex = 2;
			GB_Server_Custom.TabStop = false;
			GB_Server_Custom.Text = "Custom-Settings";
			Txt_Server.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Txt_Server.Location = new Point(92, 19);
			Txt_Server.MaxLength = 255;
			Txt_Server.Name = "Txt_Server";
			Txt_Server.Size = new Size(239, 20);
			Txt_Server.TabIndex = 1;
			Lab_Server.AutoSize = true;
			Lab_Server.Location = new Point(6, 22);
			Lab_Server.Name = "Lab_Server";
			Lab_Server.Size = new Size(69, 13);
			Lab_Server.TabIndex = 0;
			Lab_Server.Text = "Server [:Port]";
			RB_Server_Custom.AutoSize = true;
			RB_Server_Custom.Location = new Point(6, 42);
			RB_Server_Custom.Name = "RB_Server_Custom";
			RB_Server_Custom.Size = new Size(60, 17);
			RB_Server_Custom.TabIndex = 1;
			RB_Server_Custom.Text = "Custom";
			RB_Server_Custom.UseVisualStyleBackColor = true;
			RB_Server_Custom.CheckedChanged += RB_Server_CheckedChanged;
			RB_Server_IE.AutoSize = true;
			RB_Server_IE.Checked = true;
			RB_Server_IE.Location = new Point(6, 19);
			RB_Server_IE.Name = "RB_Server_IE";
			RB_Server_IE.Size = new Size(102, 17);
			RB_Server_IE.TabIndex = 0;
			RB_Server_IE.TabStop = true;
			RB_Server_IE.Text = "Internet Explorer";
			RB_Server_IE.UseVisualStyleBackColor = true;
			RB_Server_IE.CheckedChanged += RB_Server_CheckedChanged;
			GB_Auth.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			GB_Auth.Controls.Add(GB_Auth_Custom);
			GB_Auth.Controls.Add(RB_Auth_Custom);
			GB_Auth.Controls.Add(RB_Auth_Windows);
			GB_Auth.Controls.Add(RB_Auth_None);
			GB_Auth.Location = new Point(12, 135);
			GB_Auth.Name = "GB_Auth";
			GB_Auth.Size = new Size(349, 193);
			GB_Auth.TabIndex = 1;
			GB_Auth.TabStop = false;
			GB_Auth.Text = "Authentication-Settings";
			GB_Auth_Custom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			GB_Auth_Custom.Controls.Add(Txt_Domain);
			GB_Auth_Custom.Controls.Add(Lab_Domain);
			GB_Auth_Custom.Controls.Add(Txt_Password);
			GB_Auth_Custom.Controls.Add(Lab_Password);
			GB_Auth_Custom.Controls.Add(Txt_Username);
			GB_Auth_Custom.Controls.Add(Lab_Username);
			GB_Auth_Custom.Enabled = false;
			GB_Auth_Custom.Location = new Point(6, 88);
			GB_Auth_Custom.Name = "GB_Auth_Custom";
			GB_Auth_Custom.Size = new Size(337, 99);
			GB_Auth_Custom.TabIndex = 3;
			GB_Auth_Custom.TabStop = false;
			GB_Auth_Custom.Text = "Custom-Settings";
			Txt_Domain.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Txt_Domain.Location = new Point(92, 71);
			Txt_Domain.MaxLength = 255;
			Txt_Domain.Name = "Txt_Domain";
			Txt_Domain.Size = new Size(239, 20);
			Txt_Domain.TabIndex = 5;
			Lab_Domain.AutoSize = true;
			Lab_Domain.Location = new Point(6, 74);
			Lab_Domain.Name = "Lab_Domain";
			Lab_Domain.Size = new Size(43, 13);
			Lab_Domain.TabIndex = 4;
			Lab_Domain.Text = "Domain";
			Txt_Password.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Txt_Password.Location = new Point(92, 45);
			Txt_Password.MaxLength = 255;
			Txt_Password.Name = "Txt_Password";
			Txt_Password.Size = new Size(239, 20);
			Txt_Password.TabIndex = 3;
			Txt_Password.UseSystemPasswordChar = true;
			Lab_Password.AutoSize = true;
			Lab_Password.Location = new Point(6, 48);
			Lab_Password.Name = "Lab_Password";
			Lab_Password.Size = new Size(53, 13);
			Lab_Password.TabIndex = 2;
			Lab_Password.Text = "Password";
			Txt_Username.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Txt_Username.Location = new Point(92, 19);
			Txt_Username.MaxLength = 255;
			Txt_Username.Name = "Txt_Username";
			Txt_Username.Size = new Size(239, 20);
			Txt_Username.TabIndex = 1;
			Lab_Username.AutoSize = true;
			Lab_Username.Location = new Point(6, 22);
			Lab_Username.Name = "Lab_Username";
			Lab_Username.Size = new Size(55, 13);
			Lab_Username.TabIndex = 0;
			Lab_Username.Text = "Username";
			RB_Auth_Custom.AutoSize = true;
			RB_Auth_Custom.Location = new Point(6, 65);
			RB_Auth_Custom.Name = "RB_Auth_Custom";
			RB_Auth_Custom.Size = new Size(60, 17);
			RB_Auth_Custom.TabIndex = 2;
			RB_Auth_Custom.Text = "Custom";
			RB_Auth_Custom.UseVisualStyleBackColor = true;
			RB_Auth_Custom.CheckedChanged += RB_Auth_CheckedChanged;
			RB_Auth_Windows.AutoSize = true;
			RB_Auth_Windows.Location = new Point(6, 42);
			RB_Auth_Windows.Name = "RB_Auth_Windows";
			RB_Auth_Windows.Size = new Size(69, 17);
			RB_Auth_Windows.TabIndex = 1;
			RB_Auth_Windows.Text = "Windows";
			RB_Auth_Windows.UseVisualStyleBackColor = true;
			RB_Auth_Windows.CheckedChanged += RB_Auth_CheckedChanged;
			RB_Auth_None.AutoSize = true;
			RB_Auth_None.Checked = true;
			RB_Auth_None.Location = new Point(6, 19);
			RB_Auth_None.Name = "RB_Auth_None";
			RB_Auth_None.Size = new Size(51, 17);
			RB_Auth_None.TabIndex = 0;
			RB_Auth_None.TabStop = true;
			RB_Auth_None.Text = "None";
			RB_Auth_None.UseVisualStyleBackColor = true;
			RB_Auth_None.CheckedChanged += RB_Auth_CheckedChanged;
			But_Save.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			But_Save.Location = new Point(286, 334);
			But_Save.Name = "But_Save";
			But_Save.Size = new Size(75, 23);
			But_Save.TabIndex = 2;
			But_Save.Text = "Save";
			But_Save.UseVisualStyleBackColor = true;
			But_Save.Click += But_Save_Click;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(373, 369);
			base.Controls.Add(But_Save);
			base.Controls.Add(GB_Auth);
			base.Controls.Add(GB_Server);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ProxySettingsDialog";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			Text = "Proxy-Settings";
			GB_Server.ResumeLayout(false);
			GB_Server.PerformLayout();
			GB_Server_Custom.ResumeLayout(false);
			GB_Server_Custom.PerformLayout();
			GB_Auth.ResumeLayout(false);
			GB_Auth.PerformLayout();
			GB_Auth_Custom.ResumeLayout(false);
			GB_Auth_Custom.PerformLayout();
			ResumeLayout(false);
		}
	}
}
