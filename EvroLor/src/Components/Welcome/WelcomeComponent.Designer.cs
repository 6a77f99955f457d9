namespace EvroLor.Components.Welcome
{
    partial class WelcomeComponent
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
            this.welcome_text = new EvroLor.ControlTemplate.AdvRichTextBox();
            this.btn_begin = new EvroLor.ControlTemplate.ControlsButton();
            this.logo_id = new System.Windows.Forms.PictureBox();
            this.content.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logo_id)).BeginInit();
            this.SuspendLayout();
            // 
            // content
            // 
            this.content.Controls.Add(this.welcome_text);
            this.content.Controls.Add(this.btn_begin);
            this.content.Controls.Add(this.logo_id);
            this.content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.content.Location = new System.Drawing.Point(0, 0);
            this.content.Name = "content";
            this.content.Size = new System.Drawing.Size(783, 565);
            this.content.TabIndex = 1;
            // 
            // welcome_text
            // 
            this.welcome_text.Location = new System.Drawing.Point(40, 125);
            this.welcome_text.Name = "welcome_text";
            this.welcome_text.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
            this.welcome_text.Size = new System.Drawing.Size(700, 100);
            this.welcome_text.TabIndex = 3;
            this.welcome_text.Text = "welcome_text";
            this.welcome_text.ReadOnly = true;
            this.welcome_text.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
            this.welcome_text.Font = EvroLor.ControlTemplate.Utility.ParagraphFont();
            this.welcome_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // 
            // btn_begin
            // 
            this.btn_begin.Name = "btn_begin";
            this.btn_begin.TabIndex = 2;
            this.btn_begin.Text = "btn_begin";
            this.btn_begin.Click += new System.EventHandler(this.btn_begin_Click);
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
            // WelcomeComponent
            // 
            this.Controls.Add(this.content);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 20);
            this.Name = "WelcomeComponent";
            this.Size = new System.Drawing.Size(783, 565);
            this.Load += new System.EventHandler(this.WelcomeComponent_OnLoad);
            this.content.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logo_id)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel content;
        private System.Windows.Forms.PictureBox logo_id;
        private EvroLor.ControlTemplate.ControlsButton btn_begin;
        private EvroLor.ControlTemplate.AdvRichTextBox welcome_text;
    }
}
