/*
 * Drives a step-by-step certificate request wizard. It keeps the current step, builds and caches
 * one UI component per step on first use, and swaps that component into the wizard's content
 * panel. Next runs the Validate/Process pair of the current step's component when it is a process
 * observer, then shows whatever step is current afterwards; Previous moves back through the step
 * enum. Shared data lives in the RequestWizardModel singleton: LoadProvider fills its enabled
 * providers from the web service, and InstallResponse polls for the issued certificate, installs
 * it and picks the outcome step. Wizard must be assigned before any step is shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Forms;
using EvroLorProxy.proxy;
using EvroLorWSProxy.dataType;
using EvroLorWSProxy.exception;
using CERTENROLLLib;
using ElmerioCertMgr;
using ElmerioCertMgr.Exception;
using ObdeNia.enums;
using ObdeNia.logger;
using ObdeNia.wizard;

namespace EvroLor.Components.RequestWizard
{
    /// <summary>
    /// Controller para el componente "RequestWizard".
    /// </summary>
    class RequestWizardController
    {
        private static readonly Logger LOGGER = LoggerFactory.Instance.GetLogger(typeof(RequestWizardController));

        /// <summary>
        /// Pause between polls, in milliseconds, while the certificate is not yet issued.
        /// </summary>
        private static readonly int INTERVAL_CHECK_CERTIFICATE_ISSUED = 10000;
        /// <summary>
        /// Number of polls before InstallResponse gives up; with the 10000 ms pause this is about
        /// 12 × 10 s = 120 s of waiting on the calling thread.
        /// </summary>
        private static readonly int MAXIMUM_NUMBER_ATTEMPTS_CHECK_CERTIFICATE_ISSUED = 12;

        /// <summary>
        /// Lazy&lt;T&gt; with its default mode builds the single controller once, even if several
        /// threads ask at the same time.
        /// </summary>
        private static readonly Lazy<RequestWizardController> INSTANCE
                = new Lazy<RequestWizardController>(() => new RequestWizardController());

        /// <summary>
        /// Steps that end the process: when Next is called on any of them, the application is asked
        /// to exit.
        /// </summary>
        private static readonly ReadOnlyCollection<RequestWizardSteps> FINISH_STEPS
                = new ReadOnlyCollection<RequestWizardSteps>(new[] { RequestWizardSteps.SUCCESS,
                                                                     RequestWizardSteps.PRIVATE_KEY_NOT_EXIST,
                                                                     RequestWizardSteps.ALREADY_ISNTALLED,
                                                                     RequestWizardSteps.ERROR_TIMEOUT,
                                                                     RequestWizardSteps.FIRST_EXECUTION_NO_CONNECTED});

        private RequestWizardComponent wizard;
        private RequestWizardSteps currentStep;
        private BaseComponent currentComponent;

        /// <summary>
        /// Cache of step components, filled on first display by ShowContent, so each step keeps its
        /// control and its entered data when revisited.
        /// </summary>
        private Dictionary<RequestWizardSteps, BaseComponent> components;
        /// <summary>
        /// Subset of the cached components that also implement WizardProcessObserver; Next only
        /// validates and processes steps found here.
        /// </summary>
        private Dictionary<RequestWizardSteps, WizardProcessObserver> observers;

        /// <summary>
        /// Constructor privado (patrón singleton).
        /// </summary>
        private RequestWizardController() {
            // The wizard always starts by asking for the request id.
            this.CurrentStep = RequestWizardSteps.INPUT_REQUEST_ID;
            this.components = new Dictionary<RequestWizardSteps, BaseComponent>();
            this.observers = new Dictionary<RequestWizardSteps, WizardProcessObserver>();
        }

        /// <summary>
        /// La instancia del componente.
        /// </summary>
        internal static RequestWizardController Instance
        {
            get
            {
                return INSTANCE.Value;
            }
        }

        /// <summary>
        /// El componente actual.
        /// </summary>
        private BaseComponent CurrentComponent
        {
            get
            {
                return this.currentComponent;
            }

            set
            {
                this.currentComponent = value;
            }
        }

        /// <summary>
        /// Get/Set wizard component
        /// </summary>
        internal RequestWizardComponent Wizard
        {
            private get
            {
                return this.wizard;
            }

            set
            {
                this.wizard = value;
            }
        }

        /// <summary>
        /// Get/Set current step
        /// </summary>
        internal RequestWizardSteps CurrentStep
        {
            get
            {
                return this.currentStep;
            }
            set
            {
                this.currentStep = value;
            }
        }

        /// <summary>
        /// Los observadores del proceso del componente.
        /// </summary>
        private Dictionary<RequestWizardSteps, WizardProcessObserver> Observers
        {
            get
            {
                return this.observers;
            }
            set
            {
                this.observers = value;
            }
        }

        /// <summary>
        /// Los componentes iniciales.
        /// </summary>
        private Dictionary<RequestWizardSteps, BaseComponent> Components
        {
            get
            {
                return this.components;
            }
            set
            {
                this.components = value;
            }
        }


        /// <summary>
        /// Fetches the providers the server allows for the current RequestId and stores them in the
        /// model keyed by internal name, which GetProviderList later matches against local provider
        /// names. Dictionary.Add throws if the service returns two providers with the same internal
        /// name.
        /// </summary>
        internal void LoadProvider() {
            EvroLorProxy.proxy.EvroLorWSProxy proxyWs = EvroLorProxy.proxy.EvroLorWSProxy.Instance;
            Dictionary<String, CryptoProvider> providers = new Dictionary<String, CryptoProvider>();
            LOGGER.Info("Get Providers for request: "+ RequestWizardModel.Instance.RequestId);
            foreach (CryptoProvider p in proxyWs.GetProviders(RequestWizardModel.Instance.RequestId)) {
                LOGGER.Info("\tInternal Name: " + p.InternalName +" -> " + p.DisplayName);
                providers.Add(p.InternalName,p);
            }
            // Replaces any earlier map as a whole rather than merging into it.
            RequestWizardModel.Instance.EnableProviders = providers;
        }

        /// <summary>
        /// Valida si es el ultimo paso del componente
        /// </summary>
        /// <returns>si el componente completo el proceso.</returns>
        private Boolean IsFinishStep()
        {
            return FINISH_STEPS.Contains(this.CurrentStep);
        }

        /// <summary>
        /// Movimiento del wizard a la siguiente etapa, procesa el info del componente
        /// </summary>
        internal void Next()
        {
            // si el componente termino su proceso, se termina la ejecución del componente y de la aplicación.
            if (IsFinishStep())
            {
                ComponentsController.Instance.Exit();
            }

            // Tracks whether this call took the lock screen, so the finally block only releases a
            // lock it acquired.
            Boolean isWaiting = false;
            try
            {
                if (Observers.ContainsKey(CurrentStep))
                {
                    // The lock screen is only shown when there is processing to do; steps without
                    // an observer are just redisplayed.
                    isWaiting = ComponentsController.Instance.StartLockScreen();
                    WizardProcessObserver currentObserver = Observers[this.CurrentStep];

                    // If validation fails, Process is skipped, CurrentStep is unchanged and the
                    // same step is shown again.
                    if (currentObserver.Validate())
                    {
                        currentObserver.Process();
                    }
                }

                // Movimiento de pasó
                ShowCurrentStep();
            }
            finally
            {
                // Runs even when Process throws, so the screen is not left locked.
                if (isWaiting)
                    ComponentsController.Instance.EndLockScreen();
            }

            // Se actualiza el foco al componente actual
            CurrentComponent.Focus();
        }

        /// <summary>
        /// Movimiento del wizard a la etapa anterior.
        /// </summary>
        internal void Previous()
        {
            // Relies on the enum order: for the three steps below, the previous step is the enum
            // member whose value is one lower.
            switch (this.CurrentStep)
            {
                case RequestWizardSteps.REVIEW_DATA:
                case RequestWizardSteps.INSTALL_CA:
                case RequestWizardSteps.GEN_KEY:
                    this.CurrentStep = CurrentStep - 1;
                    break;
                case RequestWizardSteps.ALREADY_GENERATED_KEYS:
                    // From this step there is no earlier step to go back to, so going back exits
                    // instead.
                    ComponentsController.Instance.Exit();
                    break;

                // First step: nothing to go back to, so the step stays the same and is
                // redisplayed.
                case RequestWizardSteps.INPUT_REQUEST_ID:
                    break;
            }

            ShowCurrentStep();
        }
        
        /// <summary>
        /// Crea un nuevo componente, actualiza el label del pasó actual.
        /// </summary>
        internal void ShowCurrentStep()
        {
            // Shows the component of the current step and then refreshes the wizard's buttons and
            // title, which depend on that step.
            LOGGER.Info("Show Current Step: " + this.CurrentStep.ToString());
            this.ShowContent(this.CurrentStep);
            this.Wizard.UpdateButton();
            this.Wizard.UpdateTitle();
        }

        internal void UpdateTextButton(string newText, RequestWizardControlButtonType btnType) {
            this.Wizard.UpdateTextButton(newText, btnType);
        }
        
        /// <summary>
        /// Muestra el contenido de la etapa actual, el componente.
        /// </summary>
        /// <param name="step">El componente a crear.</param>
        private void ShowContent(RequestWizardSteps step)
        {
            // Crea si no existe
            if (!this.Components.ContainsKey(step))
            {
                // The step's ClassValue attribute names the control type to create; that type
                // needs a public parameterless constructor and must derive from BaseComponent, or
                // the call or the cast fails.
                BaseComponent instance = (BaseComponent)Activator.CreateInstance(step.GetAttribute<ClassValue>().Value);               
                this.Components[step] = instance;
                instance.Name = step.ToString();

                SetDefaultProperties(instance);

                // Steps whose control also implements WizardProcessObserver are registered so that
                // Next will validate and process them.
                if (instance is WizardProcessObserver)
                {
                    this.observers[step] = (WizardProcessObserver)instance;
                }
            }

            // Clears the wait cursor on the outgoing component so a cached control does not keep
            // it when shown again.
            if (CurrentComponent != null)
            {
                CurrentComponent.UseWaitCursor = false;
            }

            this.CurrentComponent = this.Components[step];
            this.CurrentComponent.LoadLanguage();

            // Layout is suspended while the panel's single child is replaced, then laid out once.
            Wizard.SuspendLayout();
            Wizard.Content_wizard.Controls.Clear();
            Wizard.Content_wizard.Controls.Add(this.CurrentComponent);
            Wizard.ResumeLayout(false);
            this.CurrentComponent.PerformLayout();

            this.CurrentComponent.Focus();
        }

        private void SetDefaultProperties(BaseComponent content)
        {
            content.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            content.Location = new System.Drawing.Point(0, 0);
        }

        /// <summary>
        /// Polls the web service for the certificate issued for requestId and installs it, then
        /// sets CurrentStep to one of the four given outcome steps; callers can pass their own
        /// steps in place of the defaults. It blocks the calling thread while waiting. Exceptions
        /// other than the three handled ones propagate and leave CurrentStep unchanged.
        /// </summary>
        internal void InstallResponse(String requestId, RequestWizardSteps successStep = RequestWizardSteps.SUCCESS, 
            RequestWizardSteps errorTimeoutStep = RequestWizardSteps.ERROR_TIMEOUT, 
            RequestWizardSteps alreadyInstalled = RequestWizardSteps.ALREADY_ISNTALLED, 
            RequestWizardSteps privateKeyNotExist = RequestWizardSteps.PRIVATE_KEY_NOT_EXIST) {
            EvroLorProxy.proxy.EvroLorWSProxy proxyWS = EvroLorProxy.proxy.EvroLorWSProxy.Instance;
            RequestWizardModel model = RequestWizardModel.Instance;
            CertificateManager cm = CertificateManager.Instance;
            // Only the "not issued yet" case loops; every other outcome leaves the method on its
            // first occurrence.
            for (int i = 0; i < MAXIMUM_NUMBER_ATTEMPTS_CHECK_CERTIFICATE_ISSUED; i++)
            {
                try
                {
                    LOGGER.Info("Get certificate for request:" + requestId);
                    System.Security.Cryptography.X509Certificates.X509Certificate2 cert = proxyWS.GetCertificate(requestId);
                    // The certificate is converted to PEM and installed as the response to the
                    // pending local request, with untrusted chains allowed.
                    String strCert = cm.CertificateToPEM(cert);
                    LOGGER.Info("Installing certificate responce.");
                    cm.InstallResponse(strCert, InstallResponseRestrictionFlags.AllowUntrustedCertificate, EncodingType.XCN_CRYPT_STRING_BASE64_ANY);
                    LOGGER.Info("Installed certificate responce.");

                    // Certificate is stored in the model only on success; the other outcomes leave
                    // it untouched.
                    RequestWizardController.Instance.CurrentStep = successStep;
                    model.Certificate = cert;
                }
                catch (CertificateNotIssuedException e)
                {
                    LOGGER.Error(e.Message, e);
                    // Also sleeps after the last failed attempt, so a timeout takes all 12 pauses
                    // before it is reported.
                    Thread.Sleep(INTERVAL_CHECK_CERTIFICATE_ISSUED);
                    continue;
                }
                catch (CertificateAlreadyInstalledException e)
                {
                    LOGGER.Error(e.Message, e);
                    // The response is already in the local store; this ends polling with that
                    // outcome.
                    RequestWizardController.Instance.CurrentStep = alreadyInstalled;
                }
                catch (CertificateRequestNotExistException e)
                {
                    LOGGER.Error(e.Message,e);
                    // No matching pending request exists on this machine, so the response cannot
                    // be installed.
                    RequestWizardController.Instance.CurrentStep = privateKeyNotExist;
                }

                // Reached after success or after either terminal exception, ending polling.
                return;
            }

            // Reached only when all attempts reported the certificate as not issued.
            RequestWizardController.Instance.CurrentStep = errorTimeoutStep;
        }
    }
}
