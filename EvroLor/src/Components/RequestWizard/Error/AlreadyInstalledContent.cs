/*
 * Shows a read-only, justified message built from the alreadyIsntalled_text resource, a blank line
 * and the support text. LoadLanguage fills the box, and OnLoad centres it in the panel and copies
 * the panel's background onto it, so the text reads as part of the page. Unlike the generated-keys
 * page, it takes no part in the wizard's process or validation.
 */
#region Using directives

using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using EvroLor.Resource;
using ElmerioCertMgr;
using ObdeNia;
using EvroLor.ControlTemplate;
using ObdeNia.wizard;
#endregion

namespace EvroLor.Components.RequestWizard.Error {
	public class AlreadyInstalledContent : BaseComponent {
		private System.ComponentModel.IContainer components;
        private EvroLor.ControlTemplate.AdvRichTextBox alreadyInstalled_text;

		public AlreadyInstalledContent() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region Setters
		public override void LoadLanguage()
		{
            alreadyInstalled_text.Text = EvroLor.Resource.StringResources.alreadyIsntalled_text;
			// The two line breaks leave one empty line between the message and the support text.
			alreadyInstalled_text.Text +="\r\n\r\n";
			alreadyInstalled_text.Text += EvroLor.Resource.StringResources.tallaro_tecnical_support;
		}
		#endregion

		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);
			Size size = alreadyInstalled_text.Size;
			// With the designer sizes, x = (783 - 703) / 2 = 40 and y = (446 - 180) / 2 = 133.
			int x = (this.Width - size.Width)/2;
			int y = (this.Height - size.Height)/2;
			alreadyInstalled_text.Location = new Point(x,y);
			alreadyInstalled_text.BackColor = this.BackColor;
			EvroLor.ControlTemplate.Utility.Justify(alreadyInstalled_text);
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
			this.alreadyInstalled_text = new EvroLor.ControlTemplate.AdvRichTextBox();
			this.SuspendLayout();
			// 
			// alreadyInstalled_text
			// 
			this.alreadyInstalled_text.Location = new System.Drawing.Point(0, 0);
			this.alreadyInstalled_text.Name = "alreadyInstalled_text";
			this.alreadyInstalled_text.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
			this.alreadyInstalled_text.Size = new System.Drawing.Size(703, 180);
			this.alreadyInstalled_text.TabIndex = 0;
			this.alreadyInstalled_text.Text = "alreadyInstalled_text";
			this.alreadyInstalled_text.Font = EvroLor.ControlTemplate.Utility.ParagraphFont();
			this.alreadyInstalled_text.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
			this.alreadyInstalled_text.ReadOnly = true;
			this.alreadyInstalled_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// 
			// AlreadyInstalledContent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.alreadyInstalled_text);
			this.Name = "AlreadyInstalledContent";
			this.Size = new System.Drawing.Size(783, 446);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
