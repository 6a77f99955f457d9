namespace EvroLor.Components.RequestWizard
{
    partial class SuccessContent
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
            this.success_text1 = new EvroLor.ControlTemplate.AdvRichTextBox();
            this.success_text3 = new EvroLor.ControlTemplate.AdvRichTextBox();
            this.success_text4 = new EvroLor.ControlTemplate.AdvRichTextBox();
            this.success_saved = new EvroLor.ControlTemplate.AdvRichTextBox();
            this.btn_download = new EvroLor.ControlTemplate.ControlsButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // success_text1
            // 
            this.success_text1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.success_text1.Font = new System.Drawing.Font("Calibri", 14F);
            this.success_text1.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
            this.success_text1.Location = new System.Drawing.Point(3, 3);
            this.success_text1.Name = "success_text1";
            this.success_text1.ReadOnly = true;
            this.success_text1.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
            this.success_text1.Size = new System.Drawing.Size(703, 80);
            this.success_text1.TabIndex = 0;
            this.success_text1.Text = "success_text";
            // 
            // success_text3
            // 
            this.success_text3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.success_text3.Font = new System.Drawing.Font("Calibri", 14F);
            this.success_text3.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
            this.success_text3.Location = new System.Drawing.Point(3, 175);
            this.success_text3.Name = "success_text3";
            this.success_text3.ReadOnly = true;
            this.success_text3.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
            this.success_text3.Size = new System.Drawing.Size(703, 80);
            this.success_text3.TabIndex = 0;
            this.success_text3.Text = "success_text";
            // 
            // success_text4
            // 
            this.success_text4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.success_text4.Font = new System.Drawing.Font("Calibri", 14F);
            this.success_text4.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
            this.success_text4.Location = new System.Drawing.Point(3, 346);
            this.success_text4.Name = "success_text4";
            this.success_text4.ReadOnly = true;
            this.success_text4.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
            this.success_text4.Size = new System.Drawing.Size(703, 60);
            this.success_text4.TabIndex = 0;
            this.success_text4.Text = "success_text";
            // 
            // success_saved
            // 
            this.success_saved.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.success_saved.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.success_saved.ForeColor = EvroLor.ControlTemplate.Utility.TextColor();
            this.success_saved.Location = new System.Drawing.Point(3, 320);
            this.success_saved.Name = "success_saved";
            this.success_saved.ReadOnly = true;
            this.success_saved.SelectionAlignment = EvroLor.ControlTemplate.TextAlign.Justify;
            this.success_saved.Size = new System.Drawing.Size(200, 20);
            this.success_saved.TabIndex = 0;
            this.success_saved.Text = "success_saved";
            // 
            // btn_download
            // 
            this.btn_download.BackColor = EvroLor.ControlTemplate.Utility.BtnControlsBackgroundColor();
            this.btn_download.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_download.Font = new System.Drawing.Font("Calibri", 14F);
            this.btn_download.ForeColor = EvroLor.ControlTemplate.Utility.BtnFrontColor();
            this.btn_download.InternalText = "btn_download";
            this.btn_download.Location = new System.Drawing.Point(0, 263);
            this.btn_download.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.btn_download.Name = "btn_download";
            this.btn_download.Padding = new System.Windows.Forms.Padding(80, 12, 80, 12);
            this.btn_download.Size = new System.Drawing.Size(280, 49);
            this.btn_download.TabIndex = 1;
            this.btn_download.Text = "btn_download";
            this.btn_download.UseCompatibleTextRendering = true;
            this.btn_download.UseVisualStyleBackColor = false;
            this.btn_download.Click += new System.EventHandler(this.btn_download_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.success_text1);
            this.flowLayoutPanel1.Controls.Add(this.success_text3);
            this.flowLayoutPanel1.Controls.Add(this.btn_download);
            this.flowLayoutPanel1.Controls.Add(this.success_saved);
            this.flowLayoutPanel1.Controls.Add(this.success_text4);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(709, 409);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // SuccessContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "SuccessContent";
            this.Size = new System.Drawing.Size(783, 446);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private EvroLor.ControlTemplate.AdvRichTextBox success_text1;
        private EvroLor.ControlTemplate.AdvRichTextBox success_text3;
        private EvroLor.ControlTemplate.AdvRichTextBox success_text4;
        private EvroLor.ControlTemplate.AdvRichTextBox success_saved;
        private EvroLor.ControlTemplate.ControlsButton btn_download;
    }
}
