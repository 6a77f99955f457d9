/*
 * Hosts the request wizard's frame: a header row of step titles, a content panel, and previous and
 * next buttons. The singleton RequestWizardController owns the current step and the step logic.
 * Button clicks are passed to the controller, and UpdateTitle and UpdateButton read its
 * CurrentStep back to restyle the frame for that step. The constructor registers the component
 * with the controller before asking it to show the current step.
 */
using EvroLor.ControlTemplate;
using EvroLor.Resource;
using System;
using System.Windows.Forms;

namespace EvroLor.Components.RequestWizard
{
    public partial class RequestWizardComponent : BaseComponent
    {
        public RequestWizardComponent()
        {
            InitializeComponent();
            // Registration comes before ShowCurrentStep so the controller can already reach this
            // component through Wizard when it shows the first step.
            RequestWizardController.Instance.Wizard = this;
            RequestWizardController.Instance.ShowCurrentStep();
        }

        public override void LoadLanguage()
        {
            // The next button's text is not set here because UpdateButton picks it for each step.
            btn_previous.Text = StringResources.global_previous;
            label_title_step_getRequest.Text = StringResources.title_step_getRequest;
            label_title_step_installCA.Text = StringResources.title_step_installCA;
            label_title_step_installCertificate.Text = StringResources.title_step_installCertificate;
            label_title_step_reviewData.Text = StringResources.title_step_reviewData;
            label_title_step_genKeys.Text = StringResources.title_step_genKeys;
        }

        private void btn_next_Click(object sender, EventArgs e)
        {
            RequestWizardController.Instance.Next();
        }

        private void btn_previous_Click(object sender, EventArgs e)
        {
            RequestWizardController.Instance.Previous();
        }

        internal void UpdateTitle()
        {
            // Every header label is first hidden and given the normal background, so only the
            // label chosen below ends up visible. A step that matches no case leaves the whole
            // header hidden.
            foreach(Control control in head_flowLayout.Controls)
            {
                control.Visible = false;
                control.BackColor = Utility.LabelBackgroundColor();
            }

            switch (RequestWizardController.Instance.CurrentStep)
            {
                // GEN_KEY and ERROR_TIMEOUT share the key-generation title.
                case RequestWizardSteps.GEN_KEY:
                case RequestWizardSteps.ERROR_TIMEOUT:
                    label_title_step_genKeys.Visible = true;
                    label_title_step_genKeys.BackColor = Utility.LabelSelectedBackgroundColor();
                    break;
                case RequestWizardSteps.INSTALL_CA:
                    label_title_step_installCA.Visible = true;
                    label_title_step_installCA.BackColor = Utility.LabelSelectedBackgroundColor();
                    break;
                case RequestWizardSteps.REVIEW_DATA:
                    label_title_step_reviewData.Visible = true;
                    label_title_step_reviewData.BackColor = Utility.LabelSelectedBackgroundColor();
                    break;
                case RequestWizardSteps.INPUT_REQUEST_ID:
                    label_title_step_getRequest.Visible = true;
                    label_title_step_getRequest.BackColor = Utility.LabelSelectedBackgroundColor();
                    break;
                case RequestWizardSteps.ALREADY_ISNTALLED:
                case RequestWizardSteps.PRIVATE_KEY_NOT_EXIST:
                    label_title_step_installCertificate.Visible = true;
                    label_title_step_installCertificate.BackColor = Utility.LabelSelectedBackgroundColor();
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Exposes the auto-scrolling 783x446 panel that sits between the header and the buttons.
        /// </summary>
        public Panel Content_wizard
        {
            get { return content_wizard; }
        }

        internal void UpdateButton()
        {
            // Each case changes only the properties it names, and the rest keep whatever the
            // previous step left. For example, GEN_KEY sets only the next button's text.
            switch(RequestWizardController.Instance.CurrentStep)
            {
                // Terminal steps turn next into an enabled end button and hide previous. No case
                // in this switch makes previous visible again.
                case RequestWizardSteps.SUCCESS:
                case RequestWizardSteps.ERROR_TIMEOUT:
                case RequestWizardSteps.ALREADY_ISNTALLED:
                case RequestWizardSteps.PRIVATE_KEY_NOT_EXIST:
                case RequestWizardSteps.FIRST_EXECUTION_NO_CONNECTED:
                    btn_next.Text = StringResources.btn_end;
                    btn_next.Enabled = true;
                    btn_previous.Visible = false;
                    break;
                case RequestWizardSteps.GEN_KEY:
                    btn_next.Text = StringResources.btn_genKeys;
                    break;
                case RequestWizardSteps.INSTALL_CA:
                    btn_next.Text = StringResources.btn_Install_ca;
                    break;
                case RequestWizardSteps.REVIEW_DATA:
                    btn_previous.Enabled = true;
                    btn_next.Text = StringResources.btn_next_review_data;
                    break;
                case RequestWizardSteps.INPUT_REQUEST_ID:
                    btn_previous.Enabled = false;
                    btn_next.Text = StringResources.btn_getRequest;
                    break;
                // Previous is reused here as a second action with the end text, while next leads
                // to certificate installation.
                case RequestWizardSteps.ALREADY_GENERATED_KEYS:
                    btn_next.Text = StringResources.btn_InstallCertificate;
                    btn_previous.Text = StringResources.btn_end;
                    btn_next.Enabled = true;
                    btn_previous.Enabled = true;
                    break;
                // Any other step gets the generic next text with both buttons enabled.
                default:
                    btn_next.Text = StringResources.global_next;
                    btn_next.Enabled = true;
                    btn_previous.Enabled = true;
                    break;

            }
        }

        internal void UpdateTextButton(string newText, RequestWizardControlButtonType btnType)
        {
            // The two checks are independent, and a button type other than NEXT or PREVIOUS
            // changes nothing.
            if (btnType == RequestWizardControlButtonType.NEXT)
            {
                btn_next.Text = newText;
            }
            if(btnType == RequestWizardControlButtonType.PREVIOUS)
            {
                btn_previous.Text = newText;
            }
        }
    }
}
