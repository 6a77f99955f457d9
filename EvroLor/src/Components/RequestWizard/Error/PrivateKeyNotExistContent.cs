/*
 * Shows the privateKeyNotExist_text resource followed by a blank line and the support text in a
 * read-only, justified box. OnLoad centres the box and matches its background to the panel.
 */
using System;
using EvroLor.Resource;
namespace EvroLor.Components.RequestWizard.Error {
	public class PrivateKeyNotExistContent : BaseComponent {
		private System.ComponentModel.IContainer components;
        private EvroLor.ControlTemplate.AdvRichTextBox privateKeyNotExist_text;

		public PrivateKeyNotExistContent() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region Setters
		public override void LoadLanguage()
		{
			privateKeyNotExist_text.Text = StringResources.privateKeyNotExist_text;
			// The two line breaks leave one empty line before the support text.
			privateKeyNotExist_text.Text +="\r\n\r\n";
			privateKeyNotExist_text.Text += StringResources.tallaro_tecnical_support;
		}
		#endregion
		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);
			System.Drawing.Size size = privateKeyNotExist_text.Size;
			// The box is 703x446, as tall as the panel. That gives x = (783 - 703) / 2 = 40 and y
			// = (446 - 446) / 2 = 0, so only the horizontal centring moves it.
			int x = (this.Width - size.Width)/2;
			int y = (this.Height - size.Height)/2;
			privateKeyNotExist_text.Location = new System.Drawing.Point(x,y);
			privateKeyNotExist_text.BackColor = this.BackColor;
			EvroLor.ControlTemplate.Utility.Justify(privateKeyNotExist_text);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.privateKeyNotExist_text = new EvroLor.ControlTemplate.AdvRichTextBox();
			this.SuspendLayout();
			// 
			// privateKeyNotExist_text
			// 
			this.privateKeyNotExist_text.Location = new System.Drawing.Point(0, 0);
			this.privateKeyNotExist_text.Name = "privateKeyNotExist_text";
			this.privateKeyNotExist_text.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
			this.privateKeyNotExist_text.Size = new System.Drawing.Size(703, 446);
			this.privateKeyNotExist_text.TabIndex = 0;
			this.privateKeyNotExist_text.Text = "privateKeyNotExist_text";
			this.privateKeyNotExist_text.Font = EvroLor.ControlTemplate.Utility.ParagraphFont();
			this.privateKeyNotExist_text.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
			this.privateKeyNotExist_text.ReadOnly = true;
			this.privateKeyNotExist_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// 
			// PrivateKeyNotExistContent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.privateKeyNotExist_text);
			this.Name = "PrivateKeyNotExistContent";
			this.Size = new System.Drawing.Size(783, 446);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
