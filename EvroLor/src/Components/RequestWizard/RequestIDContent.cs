/*
 * Wizard page where the user enters a request ID. Validate rejects an empty value, and Process
 * then stores the ID in RequestWizardModel, fetches the matching certificate request through
 * EvroLorWSProxy and moves to REVIEW_DATA. An InvalidCodeException keeps the page open with an
 * inline error, while an AlreadyGeneratedKeysException jumps to ALREADY_GENERATED_KEYS. URLs in
 * the support text open with Process.Start.
 */
using EvroLor.Fonts.FontAwesome;
using EvroLor.Resource;
using EvroLor.ControlTemplate;
using EvroLorProxy.proxy;
using EvroLorWSProxy.dataType;
using ObdeNia.logger;
using ObdeNia.wizard;
using EvroLorWSProxy.exception;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Label = EvroLor.ControlTemplate.Label;
using System.Diagnostics;

namespace EvroLor.Components.RequestWizard
{
    public class RequestIDContent : BaseComponent, WizardProcessObserver
    {
        private static readonly Logger LOGGER = LoggerFactory.Instance.GetLogger(typeof(RequestIDContent));

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Input of request ID
        /// </summary>
        private InputLabelAndData input_requestId;
        private AdvRichTextBox requestId_text;
        private AdvRichTextBox support_text;

        public RequestIDContent()
        {
            InitializeComponent();
        }

        public override void LoadLanguage()
        {
            // Label
            this.input_requestId.Label = StringResources.requestWizard_recuestID;

            // Text
            this.requestId_text.Text = StringResources.requestId_text;

            this.support_text.Text = StringResources.tallaro_tecnical_support;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.requestId_text.BackColor = this.BackColor;
            this.requestId_text.Justify();

            this.support_text.BackColor = this.BackColor;
            this.support_text.Justify();
        }

        /// Process
        /// <see cref="WizardProcessObserver"/>
        void WizardProcessObserver.Process()
        {
            try
            {
                // The ID is written to the model before the lookup, so it stays there even when
                // the lookup throws.
                RequestWizardModel.Instance.RequestId = this.input_requestId.Value;

                LOGGER.Info("Request ID: " + RequestWizardModel.Instance.RequestId);
                RequestWizardModel.Instance.CertificateRequest = EvroLorProxy.proxy.EvroLorWSProxy.Instance.GetCertificateRequest(RequestWizardModel.Instance.RequestId);

                // The step changes and the error hides only when GetCertificateRequest returns
                // without throwing.
                RequestWizardController.Instance.CurrentStep = RequestWizardSteps.REVIEW_DATA;

                this.input_requestId.ShowError = false;

            }
            catch (InvalidCodeException e)
            {
                LOGGER.Error(e.Message, e);
                // CurrentStep is left unchanged here, so the user stays on this page and can
                // correct the ID and retry.
                this.input_requestId.ErrorMsg = StringResources.error_invalid_request_id;
                this.input_requestId.ShowError = true;
            }
            catch (AlreadyGeneratedKeysException e)
            {
                LOGGER.Error(e.Message, e);
                RequestWizardController.Instance.CurrentStep = RequestWizardSteps.ALREADY_GENERATED_KEYS;
            }
        }

        /// Validation
        /// <see cref="WizardProcessObserver"/>
        bool WizardProcessObserver.Validate()
        {
            if (LOGGER.IsDebugEnable())
            {
                LOGGER.Debug("Request ID entered: " + this.input_requestId.Value);
            }

            // A null or empty value fails, while a value made only of spaces passes this check.
            if (string.IsNullOrEmpty(this.input_requestId.Value))
            {
                this.input_requestId.ShowError = true;
                this.input_requestId.ErrorMsg = StringResources.error_required;
                return false;
            }

            return true;
        }

        private void supportLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The link text comes from DetectUrls on support_text, so only URLs found in the
            // localized support string reach this call.
            Process.Start(e.LinkText);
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
        /// The input sits between the intro text at y 33 and the support text at y 380; DetectUrls
        /// plus the LinkClicked handler make URLs in the support text clickable.
        /// </summary>
        private void InitializeComponent()
        {
            this.input_requestId = new EvroLor.ControlTemplate.InputLabelAndData();
            this.requestId_text = new EvroLor.ControlTemplate.AdvRichTextBox();
            this.support_text = new EvroLor.ControlTemplate.AdvRichTextBox();
            this.SuspendLayout();
            // 
            // input_requestId
            // 
            this.input_requestId.ErrorMsg = "error_msg";
            this.input_requestId.Icon = FontAwesomeIcons.CODE;
            this.input_requestId.Label = "labelTallaro_label";
            this.input_requestId.Location = new System.Drawing.Point(41, 180);
            this.input_requestId.Name = "input_requestId";
            this.input_requestId.ShowError = false;
            this.input_requestId.TabIndex = 0;
            this.input_requestId.Value = "";
            // 
            // input_requestId_text
            // 
            this.requestId_text.Location = new System.Drawing.Point(41, 33);
            this.requestId_text.Name = "input_requestId_text";
            this.requestId_text.SelectionAlignment = TextAlign.Justify;
            this.requestId_text.Size = new System.Drawing.Size(700, 70);
            this.requestId_text.TabIndex = 1;
            this.requestId_text.Text = "input_requestId_text";
            this.requestId_text.ReadOnly = true;
            this.requestId_text.ForeColor = Utility.TextColor();
            this.requestId_text.Font = Utility.ParagraphFont();
            this.requestId_text.BorderStyle = BorderStyle.None;
            // 
            // input_support_text
            // 
            this.support_text.Location = new System.Drawing.Point(41, 380);
            this.support_text.Name = "input_support_text";
            this.support_text.SelectionAlignment = TextAlign.Justify;
            this.support_text.Size = new System.Drawing.Size(700, 70);
            this.support_text.TabIndex = 1;
            this.support_text.Text = "input_support_text";
            this.support_text.ReadOnly = true;
            this.support_text.ForeColor = Utility.TextColor();
            this.support_text.Font = Utility.ParagraphFont();
            this.support_text.BorderStyle = BorderStyle.None;
            this.support_text.DetectUrls = true;
            this.support_text.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.supportLinkClicked);
            // 
            // RequestIDContent
            // 
            this.Controls.Add(this.requestId_text);
            this.Controls.Add(this.input_requestId);
            this.Controls.Add(this.support_text);
            this.Name = "RequestIDContent";
            this.Size = new System.Drawing.Size(783, 446);
            this.ResumeLayout(false);
        }
    }
}
