/*
 * Shows the wizard's success page and lets the user save the issued certificate, with its key, as
 * a password-protected PFX file. On load it centres the text column and the button in the page and
 * matches the text boxes' backgrounds to the page. The download handler runs a save dialog and
 * then a password dialog, and exports the certificate from RequestWizardModel through
 * CertificateManager. It suggests a file name built from the subject's CN.
 */
using EvroLor.ControlTemplate;
using EvroLor.Resource;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ElmerioCertMgr;
using ObdeNia.logger;
using EvroLor.Components.RequestWizard.Utilities;

namespace EvroLor.Components.RequestWizard
{
    public partial class SuccessContent : BaseComponent
    {
        private static readonly Logger LOGGER = LoggerFactory.Instance.GetLogger(typeof(SuccessContent));
        public SuccessContent()
        {
            InitializeComponent();
        }

        public override void LoadLanguage()
        {
            success_text1.Text = StringResources.success_text1;
            success_text3.Text = StringResources.success_text3;
            success_text4.Text = StringResources.success_text4;
            // The saved notice starts empty and is filled only after a file has been written.
            success_saved.Text = "";
            btn_download.Text = StringResources.btn_download;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Centres the panel using integer division. With the designer sizes, a 783x446 page
            // and a 709x409 panel give left (783-709)/2 = 37 and top (446-409)/2 = 18.
            Size flowLayoutPanelSize = flowLayoutPanel1.Size;
            int newLeft = (this.Width - flowLayoutPanelSize.Width) / 2;
            int newTop = (this.Height - flowLayoutPanelSize.Height) / 2;
            flowLayoutPanel1.Location = new Point(newLeft, newTop);

            success_text1.BackColor = this.BackColor;
            success_text3.BackColor = this.BackColor;
            success_text4.BackColor = this.BackColor;
            success_saved.BackColor = this.BackColor;

            Utility.Justify(success_text1);
            Utility.Justify(success_text3);
            Utility.Justify(success_text4);
            
            // These left margins centre the saved notice and the download button within the
            // panel's width. With the designer sizes, the 200-wide notice gets (709-200)/2 = 254.
            int left = (flowLayoutPanelSize.Width - success_saved.Size.Width) / 2;
            success_saved.Margin = new Padding(left, 0, 0, 15);
            left = (flowLayoutPanelSize.Width - btn_download.DrawSize.Width) / 2;
            btn_download.Margin = new Padding(left, 0, 0, 5);
        }

        private void RichTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Process.Start(e.LinkText);
        }

        private void btn_download_Click(object sender, EventArgs e)
        {
            X509Certificate2 certificate = RequestWizardModel.Instance.Certificate;

            using SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The suggested name comes from the certificate subject, and CheckFileExists is off so
            // a new file name is accepted.
            saveFileDialog.FileName = GetFileName(certificate);
            saveFileDialog.AddExtension = true;
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.DefaultExt = "pfx";
            saveFileDialog.Title = StringResources.download_title;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string downloadDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                using PasswordProtect passwordProtectDialog = new PasswordProtect();
                // Cancelling either dialog returns without writing anything.
                if (passwordProtectDialog.ShowDialog() == DialogResult.OK)
                {
                    // The exported bytes are protected with the password typed in the dialog.
                    byte[] certificateRaw = CertificateManager.Instance.GetCertificateAndKey(certificate).Export(X509ContentType.Pfx, passwordProtectDialog.Password);
                    // When the dialog returns a full path, Path.Combine yields that path
                    // unchanged. FileMode.Create replaces an existing file.
                    using (FileStream fileStream = new FileStream(Path.Combine(downloadDirectory, saveFileDialog.FileName), FileMode.Create, FileAccess.Write))
                    {
                        fileStream.Write(certificateRaw, 0, certificateRaw.Length);
                        // The notice is set only after Write returns, so a write that throws
                        // leaves it empty.
                        success_saved.Text = StringResources.success_saved;
                        Utility.Justify(success_saved);
                    }
                }
            }
        }

        private string GetFileName(X509Certificate2 certificate)
        {
            string fileName = certificate.Subject;
            LOGGER.Info("Subject to file name: " + fileName);

            // Attributes are split on ';' first, and on ',' only if that gives a single piece. For
            // example, "CN=Test User, O=Example, C=ES" splits into three pieces.
            string[] attributesArray = certificate.Subject.Split(';');
            if (attributesArray.Length <= 1)
            {
                attributesArray = certificate.Subject.Split(',');
            }
            Dictionary<string, string> attributesMap = new Dictionary<string, string>();
            // A subject with one piece, such as "CN=Solo", leaves the map empty, so the whole
            // subject becomes the name: "CN_Solo".
            if (attributesArray.Length > 1)
            {
                // Keys are trimmed and upper-cased so " cn" matches "CN". Values keep their
                // spaces. A repeated attribute name keeps its first value, and a piece with no
                // '=', such as the rest of a quoted value split at its comma, is skipped.
                attributesMap = attributesArray.Where(x => x.Contains("=")).GroupBy(x => x.Split('=')[0].Trim().ToUpper()).ToDictionary(
                    x => x.Key,
                    x => x.First().Split('=')[1]
                );
            }
            LOGGER.Info("Attributes in directory:");
            foreach (var attribute in attributesMap)
            {
                LOGGER.Info("\t" + attribute.Key + ": " + attribute.Value);
            }
            // With the example above, CN maps to "Test User", which becomes the file name.
            if (attributesMap.ContainsKey("CN"))
            {
                fileName = attributesMap["CN"];
                LOGGER.Info("CN exist en attributes map: " + fileName);
            }
            else
            {
                LOGGER.Info("CN not exist en attributes map.");
            }
            LOGGER.Info("filename prior to replacement: " + fileName);
            // Separator and path characters become underscores, so "Test User" ends as
            // "Test_User".
            fileName = fileName.Replace("=", "_")
                .Replace(" ", "_")
                .Replace(",", "_")
                .Replace(";", "_")
                .Replace(".", "_")
                .Replace("/", "_")
                .Replace("\\", "_");
            LOGGER.Info("filename after to replacement:" + fileName);
            return fileName;
        }
    }
}
