namespace EvroLor.Components.SOAPException
{
    partial class SOAPExceptionComponent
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
            this.content = new System.Windows.Forms.Panel();
            this.soapError_text = new EvroLor.ControlTemplate.AdvRichTextBox();
            this.btn_end = new EvroLor.ControlTemplate.ControlsButton();
            this.logo_id = new System.Windows.Forms.PictureBox();
            this.content.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logo_id)).BeginInit();
            this.SuspendLayout();
            // 
            // content
            // 
            this.content.Controls.Add(this.soapError_text);
            this.content.Controls.Add(this.btn_end);
            this.content.Controls.Add(this.logo_id);
            this.content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.content.Location = new System.Drawing.Point(0, 0);
            this.content.Name = "content";
            this.content.Size = new System.Drawing.Size(783, 565);
            this.content.TabIndex = 1;
            // 
            // soapError_text
            // 
            this.soapError_text.Location = new System.Drawing.Point(40, 125);
            this.soapError_text.Name = "welcome_text";
            this.soapError_text.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
            this.soapError_text.Size = new System.Drawing.Size(700, 150);
            this.soapError_text.TabIndex = 3;
            this.soapError_text.Text = "welcome_text";
            this.soapError_text.ReadOnly = true;
            this.soapError_text.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
            this.soapError_text.Font = EvroLor.ControlTemplate.Utility.ParagraphFont();
            this.soapError_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.soapError_text.DetectUrls = true;
            this.soapError_text.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.supportLinkClicked);
            // 
            // btn_end
            // 
            this.btn_end.Name = "btn_begin";
            this.btn_end.TabIndex = 2;
            this.btn_end.Text = "btn_begin";
            this.btn_end.Click += new System.EventHandler(this.btn_end_Click);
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
            // SOAPExceptionComponent
            // 
            this.Controls.Add(this.content);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 20);
            this.Name = "SOAPExceptionComponent";
            this.Size = new System.Drawing.Size(783, 565);
            this.Load += new System.EventHandler(this.SOAPExceptionComponent_OnLoad);
            this.content.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logo_id)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel content;
        private System.Windows.Forms.PictureBox logo_id;
        private EvroLor.ControlTemplate.ControlsButton btn_end;
        private EvroLor.ControlTemplate.AdvRichTextBox soapError_text;
    }
}
