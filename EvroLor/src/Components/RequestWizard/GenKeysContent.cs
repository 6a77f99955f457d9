/*
 * Wizard page that shows the request subject, lets the user pick a key provider, and on Process
 * creates a key and a p10 string for that subject, uploads it and starts the response install.
 * OnLoad fills the subject from RequestWizardModel and binds the provider combo box after
 * RequestWizardController.LoadProvider runs. Process stores the chosen provider in the model and
 * calls CertificateManager.CreateKeyAndP10. Only when that call succeeds does it send the result
 * with UpdatePKCS10 and then call InstallResponse for the same RequestId. A
 * CriptoProviderException shows the error box and ends the step there.
 */
using EvroLor.Fonts.FontAwesome;
using EvroLor.Resource;
using System;
using System.ComponentModel;
using ElmerioCertMgr;
using ObdeNia.enums;
using ObdeNia.logger;
using ObdeNia.wizard;
using CERTENROLLLib;
using EvroLorProxy.proxy;
using EvroLorWSProxy.dataType;
using EvroLorWSProxy.exception;
using System.Windows.Forms;
using ElmerioCertMgr.Exception;
using EvroLor.ControlTemplate;
using System.Security.Cryptography.X509Certificates;
using X509KeyUsageFlags = CERTENROLLLib.X509KeyUsageFlags;
using Label = EvroLor.ControlTemplate.Label;
using ComboBox = EvroLor.ControlTemplate.ComboBox;

namespace EvroLor.Components.RequestWizard
{
    public class GenKeysContent : BaseComponent, WizardProcessObserver
    {
        /// <summary>
        /// Shared by all instances; Process writes the subject, every provider flag and the
        /// resulting p10 string at Info level.
        /// </summary>
        private static readonly Logger LOGGER = LoggerFactory.Instance.GetLogger(typeof(GenKeysContent));

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Label of subject data
        /// </summary>
        private Label label_subject;
        /// <summary>
        /// Read-only display of the request subject, set in OnLoad from the model's
        /// CertificateRequest.
        /// </summary>
        private OutputValue text_subject;
        /// <summary>
        /// Provider combobox
        /// </summary>
        private Label label_provider;
        /// <summary>
        /// Bound to the model's provider list in OnLoad; its Selected item is cast to ProviderInfo
        /// in Process.
        /// </summary>
        private ComboBox comboBox_provider;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel1;
        /// <summary>
        /// Made visible only by Process when key creation throws CriptoProviderException; its
        /// message text comes from LoadLanguage.
        /// </summary>
        private ErrorBox error_errorBox;
        /// <summary>
        /// Text
        /// </summary>
        private AdvRichTextBox gen_key_text;
        /// <summary>
        /// Text end
        /// </summary>
        private AdvRichTextBox gen_key_end_text;

        public GenKeysContent()
        {
            InitializeComponent();
        }

        public override void LoadLanguage()
        {
            // Text
            gen_key_text.Text = StringResources.gen_key_text;
            gen_key_end_text.Text = StringResources.gen_key_end_text;

            // Label
            label_subject.Text = StringResources.request_subject;
            label_provider.Text = StringResources.request_provider;

            // Error
            error_errorBox.Msg = StringResources.error_accces_provider;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The rich text boxes are borderless and read-only, so matching the page background
            // makes them read as plain paragraphs; Justify runs after the color is set.
            gen_key_text.BackColor = this.BackColor;
            gen_key_text.Justify();

            gen_key_end_text.BackColor = this.BackColor;
            gen_key_end_text.Justify();

            // Subject
            text_subject.Text = RequestWizardModel.Instance.CertificateRequest.Subject;

            // Runs before the combo box is bound, so the provider list read below is taken after
            // the controller's load.
            RequestWizardController.Instance.LoadProvider();

            // Provider
            this.comboBox_provider.SetIDataSource(RequestWizardModel.Instance.GetProviderList());
        }

        /// Process
        /// <see cref="WizardProcessObserver"/>
        void WizardProcessObserver.Process()
        {
            EvroLorProxy.proxy.EvroLorWSProxy proxy = EvroLorProxy.proxy.EvroLorWSProxy.Instance;
            RequestWizardModel model = RequestWizardModel.Instance;
            CertificateManager certMgr = CertificateManager.Instance;
            RequestWizardController controller = RequestWizardController.Instance;

            // Proveedor
            ProviderInfo provider = (ProviderInfo)this.comboBox_provider.Selected;
            // Stored in the model before key creation, so the selection is kept even if
            // CreateKeyAndP10 fails.
            model.SelectProvider = provider;

            string p10;
            try
            {
                LOGGER.Info("Subject: " + model.CertificateRequest.Subject);
                LOGGER.Info("Selected provider: " + provider.Name);
                LOGGER.Info("\tHardware Device: " + provider.HardwareDevice.ToString());
                LOGGER.Info("\tRemovable: " + provider.Removable.ToString());
                LOGGER.Info("\tSmart Card: " + provider.SmartCard.ToString());
                LOGGER.Info("\tSoftware Device: " + provider.SoftwareDevice.ToString());
                LOGGER.Info("\tValid: " + provider.Valid.ToString());
                LOGGER.Info("\tVersion: " + provider.Version.ToString());

                // Every argument except the subject and the provider is fixed here; the last one
                // asks for base64 output, which is the text logged and uploaded below. Only
                // CriptoProviderException is caught, so any other exception leaves Process without
                // uploading.
                p10 = certMgr.CreateKeyAndP10(
                        model.CertificateRequest.Subject,
                        provider,
                        2048,
                        X509PrivateKeyExportFlags.XCN_NCRYPT_ALLOW_EXPORT_NONE,
                        X509PrivateKeyUsageFlags.XCN_NCRYPT_ALLOW_USAGES_NONE,
                        X509KeyUsageFlags.XCN_CERT_NO_KEY_USAGE,
                        X509PrivateKeyProtection.XCN_NCRYPT_UI_NO_PROTECTION_FLAG,
                        X500NameFlags.XCN_CERT_NAME_STR_NONE,
                        X509KeySpec.XCN_AT_KEYEXCHANGE,
                        true,
                        null,
                        "1.3.6.1.5.5.7.3.2",
                        EncodingType.XCN_CRYPT_STRING_BASE64);
            }
            catch (CriptoProviderException e)
            {
                LOGGER.Error(e.Message, e);
                // Returning here skips UpdatePKCS10 and InstallResponse, so nothing is sent for
                // this request and no response install starts.
                this.error_errorBox.Visible = true;
                return;
            }

            LOGGER.Info("P10: " + p10);

            // The upload runs before InstallResponse for the same RequestId; an exception from it
            // propagates out of Process.
            proxy.UpdatePKCS10(model.RequestId, p10);

            // Hands over RequestId together with four RequestWizardSteps values; unlike the other
            // pages, this one sets no CurrentStep itself.
            controller.InstallResponse(model.RequestId, RequestWizardSteps.SUCCESS, RequestWizardSteps.ERROR_TIMEOUT, RequestWizardSteps.ALREADY_ISNTALLED, RequestWizardSteps.PRIVATE_KEY_NOT_EXIST);
        }

        /// Validation
        /// <see cref="WizardProcessObserver"/>
        bool WizardProcessObserver.Validate()
        {
            // No check runs before Process, so whichever provider is selected in the combo box is
            // used.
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
        /// The intro text sits at the top, and the flow panel at y 130 stacks the subject label,
        /// the subject value, the provider row, the error box and the closing text from top to
        /// bottom. Their own Location values are ignored there, so spacing comes from Margin, such
        /// as the 50-pixel top margin on the closing text. Inside panel1 the label and combo box
        /// each take 350 of the 700 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_subject = new EvroLor.ControlTemplate.Label();
            this.text_subject = new EvroLor.ControlTemplate.OutputValue();
            this.label_provider = new EvroLor.ControlTemplate.Label();
            this.comboBox_provider = new EvroLor.ControlTemplate.ComboBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gen_key_text = new EvroLor.ControlTemplate.AdvRichTextBox();
            this.gen_key_end_text = new EvroLor.ControlTemplate.AdvRichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.error_errorBox = new EvroLor.ControlTemplate.ErrorBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gen_key_text
            // 
            this.gen_key_text.Location = new System.Drawing.Point(41, 3);
            this.gen_key_text.Name = "gen_key_text";
            this.gen_key_text.SelectionAlignment = TextAlign.Justify;  
            this.gen_key_text.Size = new System.Drawing.Size(700, 110);
            this.gen_key_text.TabIndex = 1;
            this.gen_key_text.Text = "gen_key_text";
            this.gen_key_text.ReadOnly = true;
            this.gen_key_text.ForeColor = Utility.TextColor();
            this.gen_key_text.Font = Utility.ParagraphFont();
            this.gen_key_text.BorderStyle = BorderStyle.None;
            // 
            // gen_key_end_text
            // 
            this.gen_key_end_text.Location = new System.Drawing.Point(41, 3);
            this.gen_key_end_text.Name = "gen_key_end_text";
            this.gen_key_end_text.SelectionAlignment = TextAlign.Justify; 
            this.gen_key_end_text.Margin = new Padding(0, 50, 0, 0);
            this.gen_key_end_text.Size = new System.Drawing.Size(700, 30);
            this.gen_key_end_text.TabIndex = 1;
            this.gen_key_end_text.Text = "gen_key_end_text";
            this.gen_key_end_text.ReadOnly = true;
            this.gen_key_end_text.ForeColor = Utility.TextColor();
            this.gen_key_end_text.Font = Utility.ParagraphFont();
            this.gen_key_end_text.BorderStyle = BorderStyle.None;
            // 
            // label_subject
            // 
            this.label_subject.Icon = FontAwesomeIcons.TAG;
            this.label_subject.Location = new System.Drawing.Point(0, 0);
            this.label_subject.Margin = new System.Windows.Forms.Padding(0);
            this.label_subject.Name = "label_subject";
            this.label_subject.Size = new System.Drawing.Size(700, 48);
            this.label_subject.TabIndex = 0;
            // 
            // text_subject
            // 
            this.text_subject.Location = new System.Drawing.Point(0, 48);
            this.text_subject.Name = "text_subject";
            this.text_subject.Size = new System.Drawing.Size(700, 48);
            this.text_subject.TabIndex = 2;
            this.text_subject.Text = "text_subject";
            // 
            // label_provider
            // 
            this.label_provider.Icon = FontAwesomeIcons.MAP_MARKER;
            this.label_provider.Location = new System.Drawing.Point(0, 0);
            this.label_provider.Margin = new System.Windows.Forms.Padding(0);
            this.label_provider.Name = "label_provider";
            this.label_provider.Size = new System.Drawing.Size(350, 48);
            this.label_provider.TabIndex = 3;
            // 
            // comboBox_provider
            // 
            this.comboBox_provider.BackColor = System.Drawing.Color.White;
            this.comboBox_provider.Location = new System.Drawing.Point(350, 0);
            this.comboBox_provider.Margin = new System.Windows.Forms.Padding(0);
            this.comboBox_provider.Name = "comboBox_provider";
            this.comboBox_provider.Size = new System.Drawing.Size(350, 48);
            this.comboBox_provider.TabIndex = 4;
            // 
            // error_errorBox
            // 
            this.error_errorBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.error_errorBox.Name = "error_errorBox";
            this.error_errorBox.Size = new System.Drawing.Size(700, 48);
            this.error_errorBox.TabIndex = 5;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.label_subject);
            this.flowLayoutPanel1.Controls.Add(this.text_subject);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.error_errorBox);
            this.flowLayoutPanel1.Controls.Add(this.gen_key_end_text);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(41, 130);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(700, 301);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_provider);
            this.panel1.Controls.Add(this.comboBox_provider);
            this.panel1.Location = new System.Drawing.Point(0, 80);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 48);
            this.panel1.TabIndex = 6;
            // 
            // GenKeysContent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.gen_key_text);
            this.Name = "GenKeysContent";
            this.Size = new System.Drawing.Size(783, 446);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
