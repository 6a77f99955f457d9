/*
 * Collects a password and its confirmation in a fixed, topmost dialog centred on its parent.
 * OnLoad switches the thread's UI culture to ES-UY, fills every label from the string resources
 * and then positions the button panel. Accept checks, in order, for empty input, length and
 * mismatch. Each failure is shown on the confirmation field and leaves the dialog open. On success
 * it closes with DialogResult.OK, after which the caller reads Password. Cancel closes with
 * DialogResult.Cancel.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

using EvroLor.Components.RequestWizard;
using EvroLor.ControlTemplate;

#endregion

namespace EvroLor.Components.RequestWizard.Utilities
{
	public class PasswordProtect : System.Windows.Forms.Form
	{
        /// <summary>
        /// Upper bound on the untrimmed input length. It is also formatted into the too-long error
        /// message.
        /// </summary>
        private const int MAX_PASSWORD_LENGTH = 32;
		// Required designer variable.
		private System.ComponentModel.IContainer components;
		private EvroLor.ControlTemplate.AdvRichTextBox passwordProtect_text1;
		private EvroLor.ControlTemplate.InputLabelAndData password;
		private EvroLor.ControlTemplate.InputLabelAndData confirm_password;
		private System.Windows.Forms.FlowLayoutPanel buttonsContent;
		private System.Windows.Forms.Label label_processing;
		private EvroLor.ControlTemplate.ControlsButton btn_accept;
		private EvroLor.ControlTemplate.ControlsButton btn_cancel;
        /// <summary>
        /// The value is trimmed here, while every check in btn_accept_Click runs on the untrimmed
        /// text.
        /// </summary>
        public string Password { get { return password.Value.Trim(); } }

		public PasswordProtect()
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Overrides
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// Set before the resource strings below are read. The change stays on the current
			// thread after the dialog closes.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new 
				System.Globalization.CultureInfo("ES-UY");
			btn_accept.Text = EvroLor.Resource.StringResources.btn_accept;
			btn_cancel.Text = EvroLor.Resource.StringResources.btn_cancel;
			password.Label= EvroLor.Resource.StringResources.password;
			confirm_password.Label = EvroLor.Resource.StringResources.confirm_password;
			passwordProtect_text1.Text = EvroLor.Resource.StringResources.passwordProtect_text1;
			// ponemos el mismo color, ya que sino usa el default
			passwordProtect_text1.BackColor= this.BackColor;
			EvroLor.ControlTemplate.Utility.Justify(passwordProtect_text1);
			// Runs last in OnLoad, once the form's client size is in place.
			positionButtons();
		}



		#endregion
		private void positionButtons() {
			Size size_form = this.ClientSize;
			int width=0;
			int height=0;
			// The cast in the foreach throws InvalidCastException if the panel ever holds a
			// control that is not a ControlsButton. Widths and left/right padding are summed
			// across buttons, while the height is taken from the last button only; the buttons'
			// Margin values are not counted.
			foreach(ControlsButton control in this.buttonsContent.Controls) {
				width += control.Size.Width;
				width += control.Padding.Left;
				width += control.Padding.Right;

				height = control.Size.Height;
				height += control.Padding.Top;
				height += control.Padding.Bottom;
			}
			buttonsContent.Size = new Size(width, height);
			// Centers on the client area, borders and title bar excluded. Two 100-pixel buttons with no
			// padding give a 200-wide panel, so x = (ClientSize.Width - 200) / 2.
			int x = (size_form.Width-buttonsContent.Size.Width) / 2;
			// Leaves 20 pixels between the panel bottom and the client area's bottom edge.
			int y = size_form.Height - buttonsContent.Size.Height - 20;
			buttonsContent.Location = new Point(x,y);
		}
		private void btn_cancel_Click(object sender, System.EventArgs e) {
			// Setting DialogResult is what the caller of ShowDialog sees; Close then ends the
			// modal loop.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btn_accept_Click(object sender, System.EventArgs e) {
                // Every error below is shown on confirm_password, whichever field caused it.
                string passwordText = password.Value;
                string confirmText = confirm_password.Value;
                // Whitespace-only input counts as empty. In this case both fields keep what was
                // typed.
                if (passwordText == null || passwordText.Trim().Equals("")) {
                    confirm_password.ErrorMsg = EvroLor.Resource.StringResources.passwd_not_empty;
                    confirm_password.ShowError = true;
                    return;
                }
                // The length is measured before trimming, so 30 characters plus 3 trailing spaces
                // (33) are rejected. Both fields are then cleared and focus returns to the
                // password field.
                if(passwordText.Length > MAX_PASSWORD_LENGTH) {
                    confirm_password.ErrorMsg = string.Format(EvroLor.Resource.StringResources.password_too_long, MAX_PASSWORD_LENGTH);
				    confirm_password.ShowError = true;
                    password.Value = "";
                    confirm_password.Value = "";
                    password.Focus();
			        return;
                }
			    // The comparison is ordinal and case-sensitive, and spaces count, so "abc " does
			    // not match "abc". Both fields are cleared so the user types both again.
			    if (!passwordText.Equals(confirmText)) {
				    confirm_password.ErrorMsg = EvroLor.Resource.StringResources.passwd_not_match;
				    confirm_password.ShowError = true;
				    password.Value = "";
				    confirm_password.Value = "";
                    password.Focus();
				    return;
			    }
			    // Reached only when all three checks pass.
			    this.DialogResult = DialogResult.OK;
			    this.Close();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordProtect));
			this.passwordProtect_text1 = new EvroLor.ControlTemplate.AdvRichTextBox();
			this.label_processing = new System.Windows.Forms.Label();
			this.btn_accept = new EvroLor.ControlTemplate.ControlsButton();
			this.btn_cancel = new EvroLor.ControlTemplate.ControlsButton();
			this.buttonsContent = new System.Windows.Forms.FlowLayoutPanel();
			this.password = new EvroLor.ControlTemplate.InputLabelAndData();
			this.confirm_password = new EvroLor.ControlTemplate.InputLabelAndData();
			this.buttonsContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// passwordProtect_text1
			// 
			this.passwordProtect_text1.Location = new System.Drawing.Point(10, 10);
			this.passwordProtect_text1.Name = "passwordProtect_text1";
			this.passwordProtect_text1.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
			this.passwordProtect_text1.Size = new System.Drawing.Size(480, 80);
			this.passwordProtect_text1.TabIndex = 0;
			this.passwordProtect_text1.Text = "passwordProtect_text1";
			this.passwordProtect_text1.Font = EvroLor.ControlTemplate.Utility.ParagraphFont();
			this.passwordProtect_text1.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
			this.passwordProtect_text1.ReadOnly = true;
			this.passwordProtect_text1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// 
			// password
			// 
			this.password.ErrorMsg = "error_msg";
			this.password.Icon = EvroLor.Fonts.FontAwesome.FontAwesomeIcons.QUESTION;
			this.password.Label = "password";
			this.password.Location = new System.Drawing.Point(10, 120);
			this.password.Name = "password";
			this.password.ShowError = false;
			this.password.TabIndex = 0;
			this.password.Value = "";
			this.password.PasswordChar = '*';
			this.password.SetSize(480,48);
			// 
			// confirm_password
			// 
			this.confirm_password.ErrorMsg = "error_msg";
			this.confirm_password.Icon = EvroLor.Fonts.FontAwesome.FontAwesomeIcons.QUESTION;
			this.confirm_password.Label = "confirm_password";
			this.confirm_password.Location = new System.Drawing.Point(10, 190);
			this.confirm_password.Name = "confirm_password";
			this.confirm_password.ShowError = false;
			this.confirm_password.TabIndex = 1;
			this.confirm_password.Value = "";
			this.confirm_password.PasswordChar = '*';
			this.confirm_password.SetSize(480,48);
			// 
			// btn_accept
			// 
			this.btn_accept.Location = new System.Drawing.Point(0, 0);
			this.btn_accept.InternalText = "btn_accept";
			this.btn_accept.Name = "btn_accept";
			this.btn_accept.TabIndex = 2;
			this.btn_accept.Text = "btn_accept";
			this.btn_accept.Margin = new Padding(0,0,10,0);
			this.btn_accept.Click += new System.EventHandler(this.btn_accept_Click);
			
			// 
			// btn_cancel
			// 
			this.btn_cancel.Location = new System.Drawing.Point(0, 0);
			this.btn_cancel.InternalText = "btn_cancel";
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.TabIndex = 3;
			this.btn_cancel.Text = "btn_cancel";
			this.btn_cancel.Margin = new Padding(10,0,0,0);
			this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
			
			// 
			// buttonsContent
			// 
			this.buttonsContent.AutoSize = true;
			this.buttonsContent.Controls.Add(this.btn_accept);
			this.buttonsContent.Controls.Add(this.btn_cancel);
			this.buttonsContent.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
			this.buttonsContent.Location = new System.Drawing.Point(0, 0);
			this.buttonsContent.Name = "buttonsContent";
			this.buttonsContent.Padding = new System.Windows.Forms.Padding(0);
			this.buttonsContent.Margin = new System.Windows.Forms.Padding(0);
			// 
			// PasswordProtect
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(500, 380);
			this.ControlBox = false;
			this.Controls.Add(this.passwordProtect_text1);
			this.Controls.Add(this.confirm_password);
			this.Controls.Add(this.password);
			this.Controls.Add(this.buttonsContent);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordProtect";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.TopMost = true;
			this.UseWaitCursor = false;
			this.buttonsContent.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
