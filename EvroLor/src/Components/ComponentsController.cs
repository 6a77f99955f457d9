/*
 * Switches the main window's content among page controls and forwards screen-lock requests to it.
 * A single controller, reached through Instance, keeps one instance of each page, creates it on
 * its first show with the default anchoring and position, and reuses it afterwards. Every show
 * goes through UpdateWindowContent, which records the page as current, reloads its language text
 * and hands it to Window. Window must be assigned before any show, lock or exit call, because each
 * of them dereferences it. The lock calls all share one lazily created Processing dialog.
 */
using EvroLor.Components.RequestWizard;
using EvroLor.Components.RequestWizard.Error;
using EvroLor.Components.SOAPException;
using EvroLor.Components.Utilities;
using EvroLor.Components.Welcome;
using System;
using System.Drawing;
using System.Windows.Forms;
using ObdeNia.wizard;

namespace EvroLor.Components
{
    internal class ComponentsController
    {
        #region singleton

        /// <summary>
        /// Lazy builds the single controller on the first read of Instance, and its default mode
        /// makes that creation thread-safe.
        /// </summary>
        private static readonly Lazy<ComponentsController> INSTANCE = new Lazy<ComponentsController>(() => { return new ComponentsController(); });
        private MainForm window;
        private BaseComponent currentComponent;
        private WelcomeComponent welcomePage;
        private FirstExecutionComponent firstExecutionPage;
        private SOAPExceptionComponent soapExceptionPage;
        private RequestWizardComponent requestWizardPage;

        /// <summary>
        /// One Processing dialog, created on first use, is passed to every start, wait and end lock
        /// call, so they all work on the same dialog object.
        /// </summary>
        private static readonly Lazy<Processing> PROCESSING_LOCK_DIALOG = new Lazy<Processing>(() => { return new Processing(); });

        private Processing ProcessingLockDialog { get { return PROCESSING_LOCK_DIALOG.Value; } }


        /// <summary>
        /// Must be set to the main form before any method below uses it, or those calls throw
        /// NullReferenceException.
        /// </summary>
        public MainForm Window
        {
            get { return window; }
            set { window = value; }
        }
        /// <summary>
        /// Holds the page last passed to UpdateWindowContent, which is the only place that sets it.
        /// </summary>
        private BaseComponent CurrentComponent
        {
            set { currentComponent = value; }
            get { return currentComponent; }
        }

        /// <summary>
        /// Null until the first ShowWelcomePage call; the same instance is shown again on every
        /// later call.
        /// </summary>
        private WelcomeComponent WelcomePage
        {
            get
            {
                return welcomePage;
            }
            set
            {
                welcomePage = value;
            }
        }

        private FirstExecutionComponent FirstExecutionPage
        {
            get
            {
                return firstExecutionPage;
            }
            set
            {
                firstExecutionPage = value;
            }
        }

        private RequestWizardComponent RequestWizardPage
        {
            get
            {
                return requestWizardPage;
            }
            set
            {
                requestWizardPage = value;
            }
        }

        private SOAPExceptionComponent SOAPExceptionPage
        {
            get
            {
                return soapExceptionPage;
            }
            set
            {
                soapExceptionPage = value;
            }
        }

        /// <summary>
        /// The sole way to reach the controller, since the constructor is private.
        /// </summary>
        public static ComponentsController Instance
        {
            get
            {
                return INSTANCE.Value;
            }
        }

        private ComponentsController()
        {
        }

        #endregion

        #region Public or Internal methods

        /// <summary>
        /// Creates the welcome page only on the first call, so the same control and its state
        /// return on later visits; every call reloads its language and shows it.
        /// </summary>
        internal void ShowWelcomePage()
        {
            if (WelcomePage == null)
            {
                WelcomePage = new WelcomeComponent();
                // Each page gets its own control name once, at creation.
                WelcomePage.Name = "welcomePage";
                SetDefaultProperties(WelcomePage);
            }

            UpdateWindowContent(WelcomePage);
        }

        /// <summary>
        /// Follows the same create-once, show-every-time pattern as ShowWelcomePage.
        /// </summary>
        internal void ShowRequestWizard()
        {
            if (RequestWizardPage == null)
            {
                RequestWizardPage = new RequestWizardComponent();
                RequestWizardPage.Name = "requestWizardPage";
                SetDefaultProperties(RequestWizardPage);
            }

            UpdateWindowContent(RequestWizardPage);
        }

        internal void ShowSOAPExceptionPage()
        {
            if (SOAPExceptionPage == null)
            {
                SOAPExceptionPage = new SOAPExceptionComponent();
                SOAPExceptionPage.Name = "soapExceptionPage";
                SetDefaultProperties(SOAPExceptionPage);
            }

            UpdateWindowContent(SOAPExceptionPage);
        }

        /// <summary>
        /// The page becomes current and reloads its language before the window receives it.
        /// </summary>
        private void UpdateWindowContent(BaseComponent content)
        {
            CurrentComponent = content;
            CurrentComponent.LoadLanguage();
            Window.UpdateContent(CurrentComponent);
        }
        /// <summary>
        /// Anchored top and bottom but to neither side, so its height follows the parent while its
        /// width does not; it is placed at the origin.
        /// </summary>
        private void SetDefaultProperties(BaseComponent content)
        {
            content.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            content.Location = new Point(0, 0);
        }

        /// <summary>
        /// Hands the shared dialog and the observer handler to the window, which does the actual
        /// locking.
        /// </summary>
        internal void LockScreenWaitToProcessing(WizardProcessObserver handler)
        {
            Window.LockScreenWaitToProcessing(ProcessingLockDialog, handler);
        }

        /// <summary>
        /// Returns the window's StartLockScreen result unchanged.
        /// </summary>
        internal bool StartLockScreen()
        {
            return Window.StartLockScreen(ProcessingLockDialog);
        }

        internal void EndLockScreen()
        {
            Window.EndLockScreen(ProcessingLockDialog);
        }

        /// <summary>
        /// True when the given form is among the application's open forms, compared by reference; a
        /// form that was never shown or is already closed gives false.
        /// </summary>
        internal bool CheckOpened(Form form)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f == form) return true;
            }
            return false;
        }

        /// <summary>
        /// Exits by closing the main window.
        /// </summary>
        internal void Exit()
        {
            Window.Close();
        }

        #endregion
    }
}
