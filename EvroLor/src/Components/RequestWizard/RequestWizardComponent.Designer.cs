namespace EvroLor.Components.RequestWizard
{
    partial class RequestWizardComponent
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Window_flowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.head_flowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.label_title_step_getRequest = new EvroLor.ControlTemplate.LabelTitle();
            this.label_title_step_reviewData = new EvroLor.ControlTemplate.LabelTitle();
            this.label_title_step_installCA = new EvroLor.ControlTemplate.LabelTitle();
            this.label_title_step_genKeys = new EvroLor.ControlTemplate.LabelTitle();
            this.label_title_step_installCertificate = new EvroLor.ControlTemplate.LabelTitle();
            this.content_wizard = new System.Windows.Forms.Panel();
            this.contentBtns_flowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_previous = new EvroLor.ControlTemplate.ControlsButton();
            this.btn_next = new EvroLor.ControlTemplate.ControlsButton();
            this.Window_flowLayout.SuspendLayout();
            this.head_flowLayout.SuspendLayout();
            this.contentBtns_flowLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // Window_flowLayout
            // 
            this.Window_flowLayout.Controls.Add(this.head_flowLayout);
            this.Window_flowLayout.Controls.Add(this.content_wizard);
            this.Window_flowLayout.Controls.Add(this.contentBtns_flowLayout);
            this.Window_flowLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Window_flowLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.Window_flowLayout.Location = new System.Drawing.Point(0, 0);
            this.Window_flowLayout.Margin = new System.Windows.Forms.Padding(0);
            this.Window_flowLayout.Name = "Window_flowLayout";
            this.Window_flowLayout.Size = new System.Drawing.Size(783, 565);
            this.Window_flowLayout.TabIndex = 4;
            // 
            // head_flowLayout
            // 
            this.head_flowLayout.Controls.Add(this.label_title_step_getRequest);
            this.head_flowLayout.Controls.Add(this.label_title_step_reviewData);
            this.head_flowLayout.Controls.Add(this.label_title_step_installCA);
            this.head_flowLayout.Controls.Add(this.label_title_step_genKeys);
            this.head_flowLayout.Controls.Add(this.label_title_step_installCertificate);
            this.head_flowLayout.Location = new System.Drawing.Point(0, 0);
            this.head_flowLayout.Name = "head_flowLayout";
            this.head_flowLayout.Size = new System.Drawing.Size(783, 43);
            this.head_flowLayout.TabIndex = 5;
            // 
            // label_title_step_getRequest
            // 
            this.label_title_step_getRequest.Margin = new System.Windows.Forms.Padding(27, 0, 2, 4);
            this.label_title_step_getRequest.Name = "label_title_step_getRequest";
            this.label_title_step_getRequest.TabIndex = 0;
            this.label_title_step_getRequest.Text = "label_title_step_getRequest";
            // 
            // label_title_step_reviewData
            // 
            this.label_title_step_reviewData.Margin = new System.Windows.Forms.Padding(27, 0, 2, 4);
            this.label_title_step_reviewData.Name = "label_title_step_reviewData";
            this.label_title_step_reviewData.TabIndex = 1;
            this.label_title_step_reviewData.Text = "label_title_step_reviewData";
            // 
            // label_title_step_installCA
            // 
            this.label_title_step_installCA.Margin = new System.Windows.Forms.Padding(27, 0, 2, 4);
            this.label_title_step_installCA.Name = "label_title_step_installCA";
            this.label_title_step_installCA.TabIndex = 2;
            this.label_title_step_installCA.Text = "label_title_step_installCA";
            // 
            // label_title_step_genKeys
            // 
            this.label_title_step_genKeys.Margin = new System.Windows.Forms.Padding(27, 0, 2, 4);
            this.label_title_step_genKeys.Name = "label_title_step_genKeys";
            this.label_title_step_genKeys.TabIndex = 3;
            this.label_title_step_genKeys.Text = "label_title_step_genKeys";
            // 
            // label_title_step_installCertificate
            // 
            this.label_title_step_installCertificate.Margin = new System.Windows.Forms.Padding(27, 0, 2, 4);
            this.label_title_step_installCertificate.Name = "label_title_step_installCertificate";
            this.label_title_step_installCertificate.TabIndex = 2;
            this.label_title_step_installCertificate.Text = "label_title_step_installCertificate";
            // 
            // content_wizard
            // 
            this.content_wizard.AutoScroll = true;
            this.content_wizard.Location = new System.Drawing.Point(0, 49);
            this.content_wizard.Margin = new System.Windows.Forms.Padding(0);
            this.content_wizard.Name = "content_wizard";
            this.content_wizard.Size = new System.Drawing.Size(783, 446);
            this.content_wizard.TabIndex = 6;
            // 
            // contentBtns_flowLayout
            // 
            this.contentBtns_flowLayout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.contentBtns_flowLayout.AutoSize = true;
            this.contentBtns_flowLayout.Controls.Add(this.btn_previous);
            this.contentBtns_flowLayout.Controls.Add(this.btn_next);
            this.contentBtns_flowLayout.Location = new System.Drawing.Point(269, 498);
            this.contentBtns_flowLayout.Name = "contentBtns_flowLayout";
            this.contentBtns_flowLayout.Size = new System.Drawing.Size(244, 51);
            this.contentBtns_flowLayout.TabIndex = 2;
            // 
            // btn_previous
            // 
            this.btn_previous.InternalText = "btn_previous";
            this.btn_previous.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.btn_previous.Name = "btn_previous";
            this.btn_previous.TabIndex = 0;
            this.btn_previous.Text = "btn_previous";
            this.btn_previous.Click += new System.EventHandler(this.btn_previous_Click);
            // 
            // btn_next
            // 
            this.btn_next.InternalText = "btn_next";
            this.btn_next.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btn_next.Name = "btn_next";
            this.btn_next.TabIndex = 1;
            this.btn_next.Text = "btn_next";
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            // 
            // RequestWizardComponent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Window_flowLayout);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RequestWizardComponent";
            this.Size = new System.Drawing.Size(783, 565);
            this.Window_flowLayout.ResumeLayout(false);
            this.Window_flowLayout.PerformLayout();
            this.head_flowLayout.ResumeLayout(false);
            this.head_flowLayout.PerformLayout();
            this.contentBtns_flowLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel Window_flowLayout;
        private System.Windows.Forms.FlowLayoutPanel head_flowLayout;
        private EvroLor.ControlTemplate.LabelTitle label_title_step_genKeys;
        private EvroLor.ControlTemplate.LabelTitle label_title_step_reviewData;
        private EvroLor.ControlTemplate.LabelTitle label_title_step_installCA;
        private EvroLor.ControlTemplate.LabelTitle label_title_step_installCertificate;
        private EvroLor.ControlTemplate.LabelTitle label_title_step_getRequest;
        private System.Windows.Forms.FlowLayoutPanel contentBtns_flowLayout;
        private EvroLor.ControlTemplate.ControlsButton btn_previous;
        private EvroLor.ControlTemplate.ControlsButton btn_next;
        private System.Windows.Forms.Panel content_wizard;
    }
}
