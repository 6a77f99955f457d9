/*
 * Shows a two-part text from firstExecution_text1 and firstExecution_text2, separated by a blank
 * line, under a logo picture. Unlike the other message pages, it adds no support text. OnLoad
 * centres the text box in the panel, matches its background and justifies it. The logo stays at
 * its designer position.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EvroLor.Resource;
using ElmerioCertMgr;
using ObdeNia;
using EvroLor.ControlTemplate;
using ObdeNia.wizard;


namespace EvroLor.Components.RequestWizard.Error
{
	/// <summary>
	/// Summary description for FirstExecutionComponent.
	/// </summary>
	public class FirstExecutionComponent : EvroLor.Components.BaseComponent
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private EvroLor.ControlTemplate.AdvRichTextBox firstExecution_text;
		/// <summary>
		/// The logo is placed at (40, 40) at 230x70 and zoomed, so the image keeps its aspect ratio
		/// inside that box.
		/// </summary>
		private System.Windows.Forms.PictureBox logo_id;

		public FirstExecutionComponent()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region Setters
		public override void LoadLanguage()
		{
			firstExecution_text.Text = StringResources.firstExecution_text1;
			firstExecution_text.Text +="\r\n\r\n";
			firstExecution_text.Text += StringResources.firstExecution_text2;
		}
		#endregion

		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);
			Size size = firstExecution_text.Size;
			// With the designer sizes, x = (783 - 703) / 2 = 40 and y = (446 - 120) / 2 = 163. The
			// text therefore starts below the logo, whose bottom edge is at 40 + 70 = 110.
			int x = (this.Width - size.Width)/2;
			int y = (this.Height - size.Height)/2;
			firstExecution_text.Location = new Point(x,y);
			// Copies the panel colour so the box does not show its own default background.
			firstExecution_text.BackColor = this.BackColor;
			EvroLor.ControlTemplate.Utility.Justify(firstExecution_text);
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
			this.firstExecution_text = new EvroLor.ControlTemplate.AdvRichTextBox();
			this.logo_id = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logo_id)).BeginInit();
			// 
			// firstExecution_text
			// 
			this.firstExecution_text.Location = new System.Drawing.Point(0, 0);
			this.firstExecution_text.Name = "firstExecution_text";
			this.firstExecution_text.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
			this.firstExecution_text.Size = new System.Drawing.Size(703, 120);
			this.firstExecution_text.TabIndex = 0;
			this.firstExecution_text.Text = "firstExecution_text";
			this.firstExecution_text.Font = EvroLor.ControlTemplate.Utility.ParagraphFont();
			this.firstExecution_text.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
			this.firstExecution_text.ReadOnly = true;
			this.firstExecution_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// 
			// logo_id
			// 
			this.logo_id.Image = global::EvroLor.Properties.Resources.idlogo;
			this.logo_id.Location = new System.Drawing.Point(40, 40);
			this.logo_id.Name = "logo_id";
			this.logo_id.Size = new System.Drawing.Size(230, 70);
			this.logo_id.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.logo_id.TabIndex = 1;
			this.logo_id.TabStop = false;
			// 
			// firstExecutionContent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.firstExecution_text);
			this.Controls.Add(this.logo_id);
			this.Name = "firstExecutionContent";
			this.Size = new System.Drawing.Size(783, 446);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
