/*
 * Wizard page that offers to install CA certificates before key generation. The check box starts
 * checked, and both OnPaint and its Click handler keep the wizard's NEXT button text in step with
 * its value. When Process runs with the box checked, it fetches each CAType's certificate from
 * EvroLorWSProxy. It then installs each one through CertificateManager into a store chosen per
 * type, and a PKIServicesException for one type is logged before the loop moves on. Either way the
 * wizard then moves to GEN_KEY.
 */
using EvroLor.Fonts.FontAwesome;
using EvroLor.Resource;
using EvroLorProxy.proxy;
using EvroLorWSProxy.dataType;
using EvroLorWSProxy.exception;
using System;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ElmerioCertMgr;
using ObdeNia.enums;
using ObdeNia.logger;
using ObdeNia.wizard;
using CheckBox = EvroLor.ControlTemplate.CheckBox;
using Label = EvroLor.ControlTemplate.Label;
using EvroLor.ControlTemplate;

namespace EvroLor.Components.RequestWizard
{
    public class InstallCAContent : BaseComponent, WizardProcessObserver
    {
        private static readonly Logger LOGGER = LoggerFactory.Instance.GetLogger(typeof(InstallCAContent));

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Install CA option
        /// </summary>
        private Label label_installCA;
        /// <summary>
        /// Its Value decides both the NEXT button text and whether Process installs anything.
        /// </summary>
        private CheckBox checkBox_installCA;
        /// <summary>
        /// Titulo
        /// </summary>
        private AdvRichTextBox installCA_text;

        public InstallCAContent()
        {
            InitializeComponent();
        }

        public override void LoadLanguage()
        {
            // Label
            label_installCA.Text = StringResources.request_installCA;

            // Text
            installCA_text.Text = StringResources.instalCA_text;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Centers the text in the page, replacing its designer location; with a 783x446 page
            // and a 600x30 box, x = 183/2 = 91 and y = 416/2 = 208 by integer division.
            System.Drawing.Size textSize = installCA_text.Size;
            int x = (this.Width - textSize.Width) / 2;
            int y = (this.Height - textSize.Height) / 2;
            installCA_text.Location = new System.Drawing.Point(x, y);

            installCA_text.BackColor = this.BackColor;
            installCA_text.Justify();
        }

        protected void checkBox_installCA_OnClick(object sender, EventArgs e)
        {
            UpdateButtonNext();
        }

        /// <summary>
        /// Recomputing on every paint keeps the button text right whenever the page is shown or
        /// redrawn, not only after a click.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            UpdateButtonNext();
        }

        private void UpdateButtonNext()
        {
            // Checked gives btn_Install_ca and unchecked gives global_next.
            string text = this.checkBox_installCA.Value ? StringResources.btn_Install_ca : StringResources.global_next;

            RequestWizardController.Instance.UpdateTextButton(text, RequestWizardControlButtonType.NEXT);
        }

        /// Process
        /// <see cref="WizardProcessObserver"/>
        void WizardProcessObserver.Process()
        {

            LOGGER.Info("Install CA selected: " + this.checkBox_installCA.Value.ToString());
            if (this.checkBox_installCA.Value == true)
            {
                EvroLorProxy.proxy.EvroLorWSProxy proxy = EvroLorProxy.proxy.EvroLorWSProxy.Instance;
                CertificateManager certMgr = CertificateManager.Instance;

                // Walks every value of the CAType enum, so any member is fetched and installed;
                // the try sits inside the loop so one failure does not stop the rest.
                foreach (CAType caType in Enum.GetValues(typeof(CAType)))
                {
                    try
                    {
                        LOGGER.Info("\tGet CA certificate: " + caType.GetAttribute<StringValue>().Value);

                        X509Certificate2 certificate = proxy.GetRootCertificate(caType);

                        StoreName store;
                        // HOME goes to the intermediate CertificateAuthority store, and both
                        // PKI_COMCERTE_SHA1 and COMCERTE_SHA256 go to Root.
                        switch (caType)
                        {
                            case CAType.HOME:
                                store = StoreName.CertificateAuthority;
                                break;
                            case CAType.PKI_COMCERTE_SHA1:
                            case CAType.COMCERTE_SHA256:
                                store = StoreName.Root;
                                break;
                            default:
                                store = default(StoreName);
                                break;
                        }

                        // The guard skips building these strings when debug logging is off.
                        if (LOGGER.IsDebugEnable())
                        {
                            LOGGER.Debug("\tInstall CA certificate in store: " + store.ToString());
                            LOGGER.Debug("\tCA certificate Subject Name: " + certificate.SubjectName.Name);
                            LOGGER.Debug("\tCA certificate Serial Number: " + certificate.SerialNumber);
                        }

                        certMgr.InstallCert(store, certificate);
                    }
                    catch (PKIServicesException exception)
                    {
                        // Only PKIServicesException is swallowed; any other exception leaves
                        // Process before the step changes.
                        LOGGER.Error(exception.Message, exception);
                    }
                }
            }

            // Reached whether the box is checked or not, and after any per-CA failures.
            RequestWizardController.Instance.CurrentStep = RequestWizardSteps.GEN_KEY;
        }

        /// Validation
        /// <see cref="WizardProcessObserver"/>
        bool WizardProcessObserver.Validate()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label and check box start hidden and the check box starts checked, so by default the
        /// NEXT button shows btn_Install_ca and Process installs the CAs.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_installCA = new EvroLor.ControlTemplate.Label();
            this.checkBox_installCA = new EvroLor.ControlTemplate.CheckBox();
            this.installCA_text = new EvroLor.ControlTemplate.AdvRichTextBox();
            this.SuspendLayout();
            // 
            // installCA_text
            // 
            this.installCA_text.Location = new System.Drawing.Point(41, 153);
            this.installCA_text.Name = "installCA_text";
            this.installCA_text.SelectionAlignment = TextAlign.Justify; 
            this.installCA_text.Size = new System.Drawing.Size(600, 30);
            this.installCA_text.TabIndex = 1;
            this.installCA_text.Text = "installCA_text";
            this.installCA_text.ReadOnly = true;
            this.installCA_text.ForeColor = Utility.TextColor();
            this.installCA_text.Font = Utility.ParagraphFont();
            this.installCA_text.BorderStyle = BorderStyle.None;
            // 
            // label_installCA
            // 
            this.label_installCA.Icon = FontAwesomeIcons.CHECK;
            this.label_installCA.Location = new System.Drawing.Point(185, 230);
            this.label_installCA.Margin = new System.Windows.Forms.Padding(0);
            this.label_installCA.Name = "label_installCA";
            this.label_installCA.Size = new System.Drawing.Size(350, 48);
            this.label_installCA.TabIndex = 0;
            this.label_installCA.Visible = false;
            // 
            // checkBox_installCA
            // 
            this.checkBox_installCA.Location = new System.Drawing.Point(549, 230);
            this.checkBox_installCA.Name = "checkBox_installCA";
            this.checkBox_installCA.Size = new System.Drawing.Size(48, 48);
            this.checkBox_installCA.TabIndex = 1;
            this.checkBox_installCA.Value = true;
            this.checkBox_installCA.Click += new System.EventHandler(this.checkBox_installCA_OnClick);
            this.checkBox_installCA.Visible = false;
            // 
            // InstallCAContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_installCA);
            this.Controls.Add(this.label_installCA);
            this.Controls.Add(this.installCA_text);
            this.Name = "InstallCAContent";
            this.Size = new System.Drawing.Size(783, 446);
            this.ResumeLayout(false);
        }
    }
}
