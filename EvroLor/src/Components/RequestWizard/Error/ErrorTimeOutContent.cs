/*
 * Shows the timeout_text resource followed by a blank line and the support text in a read-only,
 * justified box. OnLoad centres that box in the 783x446 panel and gives it the panel's background.
 */
using EvroLor.Resource;
using System;
namespace EvroLor.Components.RequestWizard.Error {



	public class ErrorTimeOutContent : BaseComponent {
		private System.ComponentModel.IContainer components;
        private EvroLor.ControlTemplate.AdvRichTextBox timeout_text;

		public ErrorTimeOutContent() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region Setters
		public override void LoadLanguage()
		{
            timeout_text.Text = EvroLor.Resource.StringResources.timeout_text;
			// The two line breaks leave one empty line before the support text.
			timeout_text.Text +="\r\n\r\n";
			timeout_text.Text += EvroLor.Resource.StringResources.tallaro_tecnical_support;
		}
		#endregion
		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);
			System.Drawing.Size size = timeout_text.Size;
			// With the designer sizes, x = (783 - 703) / 2 = 40 and y = (446 - 180) / 2 = 133.
			int x = (this.Width - size.Width)/2;
			int y = (this.Height - size.Height)/2;
			timeout_text.Location = new System.Drawing.Point(x,y);
			// Copies the panel colour so the box does not show its own default background.
			timeout_text.BackColor = this.BackColor;
			EvroLor.ControlTemplate.Utility.Justify(timeout_text);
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
            this.timeout_text = new EvroLor.ControlTemplate.AdvRichTextBox();
			this.SuspendLayout();
			// 
			// timeout_text
			// 
			this.timeout_text.Location = new System.Drawing.Point(0, 0);
			this.timeout_text.Name = "timeout_text";
			this.timeout_text.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
			this.timeout_text.Size = new System.Drawing.Size(703, 180);
			this.timeout_text.TabIndex = 0;
			this.timeout_text.Text = "timeout_text";
			this.timeout_text.Font = EvroLor.ControlTemplate.Utility.ParagraphFont();
			this.timeout_text.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
			this.timeout_text.ReadOnly = true;
			this.timeout_text.BorderStyle = System.Windows.Forms.BorderStyle.None;

			this.Controls.Add(this.timeout_text);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ErrorTimeOutContent";
			this.Size = new System.Drawing.Size(783, 446);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
