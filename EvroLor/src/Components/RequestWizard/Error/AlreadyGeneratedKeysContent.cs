/*
 * Shows a read-only, justified message built from the alreadyGeneratedKeys_text resource, a blank
 * line and the support text, centred in a 783x446 panel. LoadLanguage fills the text, and OnLoad
 * then centres the box and copies the panel's background onto it. As a wizard process observer,
 * Process hands the current request id to the request wizard controller's InstallResponse, and
 * Validate lets the wizard go on.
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
	public class AlreadyGeneratedKeysContent : BaseComponent, WizardProcessObserver {
		private System.ComponentModel.IContainer components;
        private EvroLor.ControlTemplate.AdvRichTextBox alreadyGeneratedKeys_text;

		public AlreadyGeneratedKeysContent() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region Setters
		public override void LoadLanguage()
		{
            alreadyGeneratedKeys_text.Text = EvroLor.Resource.StringResources.alreadyGeneratedKeys_text;
			alreadyGeneratedKeys_text.Text +="\r\n\r\n";
			alreadyGeneratedKeys_text.Text += EvroLor.Resource.StringResources.tallaro_tecnical_support;
		}
		#endregion

		void WizardProcessObserver.Process() {
			RequestWizardModel model = RequestWizardModel.Instance;
			// The four step constants are positional: success, timeout, already-installed and
			// private-key-missing, in that order; keep it in step with InstallResponse's
			// parameters.
			RequestWizardController.Instance.InstallResponse(model.RequestId,
				RequestWizardSteps.SUCCESS,
				RequestWizardSteps.ERROR_TIMEOUT,
				RequestWizardSteps.ALREADY_ISNTALLED,
				RequestWizardSteps.PRIVATE_KEY_NOT_EXIST);
		}
		/// <summary>
		/// Returns true unconditionally, so this page never holds the wizard back.
		/// </summary>
		bool WizardProcessObserver.Validate() {
			return true;
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);
			Size size = alreadyGeneratedKeys_text.Size;
			// With the designer sizes, x = (783 - 703) / 2 = 40 and y = (446 - 120) / 2 = 163.
			int x = (this.Width - size.Width)/2;
			int y = (this.Height - size.Height)/2;
			alreadyGeneratedKeys_text.Location = new Point(x,y);
			// Without this the rich text box keeps its own default background instead of the
			// panel's.
			alreadyGeneratedKeys_text.BackColor = this.BackColor;
			EvroLor.ControlTemplate.Utility.Justify(alreadyGeneratedKeys_text);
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
			this.alreadyGeneratedKeys_text = new EvroLor.ControlTemplate.AdvRichTextBox();
			this.SuspendLayout();
			// 
			// alreadyGeneratedKeys_text
			// 
			this.alreadyGeneratedKeys_text.Location = new System.Drawing.Point(0, 0);
			this.alreadyGeneratedKeys_text.Name = "alreadyGeneratedKeys_text";
			this.alreadyGeneratedKeys_text.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
			this.alreadyGeneratedKeys_text.Size = new System.Drawing.Size(703, 120);
			this.alreadyGeneratedKeys_text.TabIndex = 0;
			this.alreadyGeneratedKeys_text.Text = "alreadyGeneratedKeys_text";
			this.alreadyGeneratedKeys_text.Font = EvroLor.ControlTemplate.Utility.ParagraphFont();
			this.alreadyGeneratedKeys_text.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
			this.alreadyGeneratedKeys_text.ReadOnly = true;
			this.alreadyGeneratedKeys_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// 
			// AlreadyGeneratedKeysContent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.alreadyGeneratedKeys_text);
			this.Name = "AlreadyGeneratedKeysContent";
			this.Size = new System.Drawing.Size(783, 446);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
