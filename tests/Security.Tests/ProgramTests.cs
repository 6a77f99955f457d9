using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using EvroLor;
using EvroLor.Components.RequestWizard;
using EvroLor.Components.RequestWizard.Utilities;
using EvroLor.Components.SOAPException;
using EvroLor.Components.Utilities;
using EvroLor.Components.Welcome;
using EvroLor.ControlTemplate;
using EvroLor.Resource;
using EvroLorWSProxy.dataType;
using EvroLorWSProxy.exception;
using Xunit;
using static Security.Tests.ProgramUnderTest;
using Proxy = EvroLorProxy.proxy.EvroLorWSProxy;

namespace Security.Tests {
    [Collection("registry")]
    public class ProgramTests : IClassFixture<PKIServicesStandIn> {
        private const string SMART_CARD = "Microsoft Base Smart Card Crypto Provider";
        private readonly PKIServicesStandIn service;

        public ProgramTests(PKIServicesStandIn service) {
            this.service = service;
            PKIServicesStandIn.PointAt(service.Endpoint + "?wsdl");
            CertificateManagerTests.RegisterProvider(CertificateManagerTests.PROVIDER, "rsaenh.dll");
        }

        private static RequestWizardSteps Step {
            get { return RequestWizardController.Instance.CurrentStep; }
        }

        private static MainForm BeginWizard() {
            MainForm window = Start();
            Find<Button>(window, "btn_begin").PerformClick();
            // Lets queued window messages run after the click, before the caller looks at the
            // page.
            Application.DoEvents();
            return window;
        }

        /// <summary>
        /// From the request code to the key generation page, the CA certificates installed on the way.
        /// </summary>
        private static MainForm ToGenKeys(string code) {
            MainForm window = BeginWizard();
            // After the code, two Next clicks lead to GEN_KEY, and the CA certificates are
            // installed on the way, which KeysAreMadeTheCertificateInstalledAndEndExits checks.
            EnterCode(window, code);
            Next(window);
            Next(window);
            Assert.Equal(RequestWizardSteps.GEN_KEY, Step);
            return window;
        }

        private static void GenerateKeysIn(MainForm window, string providerName) {
            var combo = Find<EvroLor.ControlTemplate.ComboBox>(window, "comboBox_provider");
            // The combo items wrap ProviderInfo values; Single throws if the provider is not
            // listed or is listed twice.
            combo.SelectedItem = combo.Items.Cast<ObdeNia.ui.ComboBoxItem>().Single(i => ((ElmerioCertMgr.ProviderInfo)i.Value).Name == providerName);
            Next(window);
        }

        [Fact]
        public void StartSeedsTheSettingsAndLogsWhereTheySay() {
            string root = Path.Combine(TestEnvironment.Root, "start-" + Guid.NewGuid().ToString("N"));
            string logDirectory = Path.Combine(root, "appdata", "Tallaro", "Cliente PKI");
            Directory.CreateDirectory(logDirectory);
            // A separate process with its own Mono registry path, APPDATA and XDG config folder
            // under a new folder, so it reads and writes none of the settings the other tests use.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvroLor.exe") + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "registry");
            start.EnvironmentVariables["APPDATA"] = Path.Combine(root, "appdata");
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(root, "config");
            string log = Path.Combine(logDirectory, "app.log");
            // The folder where Mono's registry keeps the program's LocalMachine key, with the
            // names lowercased.
            string settings = Path.Combine(root, "registry", "LocalMachine", "software", "elmerio", "tallaro pki client");
            using (Process program = Process.Start(start)) {
                // Polls every 500 ms for at most 120 rounds, about 60 seconds, until both the log
                // and the logger settings exist, then kills the program, which would otherwise
                // stay open.
                for (int i = 0; i < 120 && !(File.Exists(log) && File.Exists(Path.Combine(settings, "logger", "values.xml"))); i++) {
                    Thread.Sleep(500);
                }
                program.Kill();
            }
            // The first log line may start with a byte order mark.
            Assert.Matches(@"^\uFEFF?\[.+\] INFO \[EvroLor\.Program\] \[Void Main\(\)\] Begin program: ", File.ReadAllLines(log)[0]);
            Assert.Contains("https://pki.service.example/pki/PKIServices?wsdl", File.ReadAllText(Path.Combine(settings, "values.xml")));
            Assert.Contains(">debug<", File.ReadAllText(Path.Combine(settings, "logger", "values.xml")));
        }

        [Fact]
        public void BeginOpensTheWizardAtGetTheRequest() {
            Run(() => {
                MainForm window = Start();
                Assert.IsType<WelcomeComponent>(Page(window));
                Find<Button>(window, "btn_begin").PerformClick();
                Assert.IsType<RequestWizardComponent>(Page(window));
                Assert.Equal(RequestWizardSteps.INPUT_REQUEST_ID, Step);
                Assert.IsType<RequestIDContent>(StepPage(window));
                // Only the current step's title is shown.
                Assert.True(Find<LabelTitle>(window, "label_title_step_getRequest").Visible);
                Assert.False(Find<LabelTitle>(window, "label_title_step_reviewData").Visible);
                var support = (AdvRichTextBox)Find<AdvRichTextBox>(window, "input_support_text").Controls[0];
                Assert.Equal(0, support.GetLineFromCharIndex(support.TextLength - 1));
                window.Close();
            });
        }

        [Fact]
        public void TheRequestCodeIsRequiredKnownAndThenLoaded() {
            Run(() => {
                MainForm window = BeginWizard();
                var input = Find<InputLabelAndData>(window, "input_requestId");
                // An empty code fails as required, and an unknown code fails as invalid; both keep
                // the wizard on the same step.
                EnterCode(window, "");
                Assert.Equal(RequestWizardSteps.INPUT_REQUEST_ID, Step);
                Assert.True(input.ShowError);
                Assert.Equal(StringResources.error_required, input.ErrorMsg);
                EnterCode(window, "NO-SUCH-CODE");
                Assert.Equal(RequestWizardSteps.INPUT_REQUEST_ID, Step);
                Assert.Equal(StringResources.error_invalid_request_id, input.ErrorMsg);
                EnterCode(window, "REQ-1001");
                // A valid code moves to the review step and clears the error.
                Assert.Equal(RequestWizardSteps.REVIEW_DATA, Step);
                Assert.False(input.ShowError);
                Assert.Equal(1001, RequestWizardModel.Instance.CertificateRequest.Id);
                window.Close();
            });
        }

        [Fact]
        public void ReviewShowsTheFieldsTheServiceEnablesAndPreviousGoesBack() {
            Run(() => {
                MainForm window = BeginWizard();
                EnterCode(window, "REQ-1001");
                Assert.IsType<ReviewDataContent>(StepPage(window));
                // One row per shown field, keyed by its label.
                var rows = Find<Panel>(window, "panel").Controls.Cast<OutputLabelAndValue>().ToDictionary(r => r.Label, r => r.Value);
                Assert.Equal("CI", rows[StringResources.request_documentType]);
                Assert.Equal("12345678", rows[StringResources.request_documentId]);
                Assert.Equal("Carlos", rows[StringResources.request_middleName]);
                // Nine rows, and no phone row, because the service marks TELEFONO as hidden for
                // this request.
                Assert.Equal(9, rows.Count);
                Assert.False(rows.ContainsKey(StringResources.request_phone));
                var page = (ScrollableControl)StepPage(window);
                Control last = Find<Panel>(window, "panel").Controls[rows.Count - 1];
                Func<int> lastRowBottom = () => page.RectangleToClient(last.RectangleToScreen(last.ClientRectangle)).Bottom;
                // Scrolls by the last row's bottom and then expects that bottom inside the visible
                // height, 1 up to the client height, so the page can scroll far enough to show the
                // last row.
                page.AutoScrollPosition = new System.Drawing.Point(0, lastRowBottom());
                Assert.InRange(lastRowBottom(), 1, page.ClientSize.Height);
                Find<Button>(window, "btn_previous").PerformClick();
                Assert.Equal(RequestWizardSteps.INPUT_REQUEST_ID, Step);
                window.Close();
            });
        }

        [Fact]
        public void KeysAreMadeTheCertificateInstalledAndEndExits() {
            Run(() => {
                MainForm window = ToGenKeys("REQ-1004");
                // By the key generation step, HOME is in the intermediate CA store and both roots
                // are in Root.
                Assert.True(CertificateManagerTests.InStore(StoreName.CertificateAuthority, Proxy.Instance.GetRootCertificate(CAType.HOME)));
                Assert.True(CertificateManagerTests.InStore(StoreName.Root, Proxy.Instance.GetRootCertificate(CAType.COMCERTE_SHA256)));
                Assert.True(CertificateManagerTests.InStore(StoreName.Root, Proxy.Instance.GetRootCertificate(CAType.PKI_COMCERTE_SHA1)));

                GenerateKeysIn(window, CertificateManagerTests.PROVIDER);
                // REQ-1004 is issued on upload, so the wizard reaches SUCCESS and the model's
                // certificate is installed in the personal store with the new key.
                Assert.Equal(RequestWizardSteps.SUCCESS, Step);
                Assert.IsType<SuccessContent>(StepPage(window));
                X509Certificate2 certificate = RequestWizardModel.Instance.Certificate;
                Assert.Contains("CN=Maria Fernandez Lopez", certificate.Subject);
                Assert.True(CertificateManagerTests.InStore(StoreName.My, certificate));

                Next(window);
                // Next on the success page closes the window.
                Assert.True(window.IsDisposed);

                window = BeginWizard();
                EnterCode(window, "REQ-1004");
                Assert.Equal(RequestWizardSteps.ALREADY_GENERATED_KEYS, Step);
                Next(window);
                Assert.Equal(RequestWizardSteps.ALREADY_ISNTALLED, Step);
                window.Close();
            });
        }

        [Fact]
        public void AProviderThatFailsShowsTheErrorBox() {
            // A provider registered with no image path, so generating keys with it fails.
            CertificateManagerTests.RegisterProvider(SMART_CARD, null);
            Run(() => {
                MainForm window = ToGenKeys("REQ-1001");
                Control errorBox = Find<ErrorBox>(window, "error_errorBox");
                Assert.False(errorBox.Visible);
                GenerateKeysIn(window, SMART_CARD);
                // The failure keeps the wizard at GEN_KEY and shows the error box.
                Assert.Equal(RequestWizardSteps.GEN_KEY, Step);
                Assert.True(errorBox.Visible);
                window.Close();
            });
        }

        [Fact]
        public void KeysMadeElsewhereHaveNoPrivateKeyHereAndEndExits() {
            var request = Proxy.Instance.GetCertificateRequest("REQ-1002");
            // The key of this upload is made outside the program, so this machine holds no private
            // key for it.
            Proxy.Instance.UpdatePKCS10("REQ-1002", EvroLorWSProxyTests.Pkcs10(request.Subject));
            Run(() => {
                MainForm window = BeginWizard();
                EnterCode(window, "REQ-1002");
                Assert.Equal(RequestWizardSteps.ALREADY_GENERATED_KEYS, Step);
                Assert.IsType<EvroLor.Components.RequestWizard.Error.AlreadyGeneratedKeysContent>(StepPage(window));
                Next(window);
                // With no local key, the already-generated path ends in PRIVATE_KEY_NOT_EXIST.
                Assert.Equal(RequestWizardSteps.PRIVATE_KEY_NOT_EXIST, Step);
                window.Close();

                window = BeginWizard();
                EnterCode(window, "REQ-1002");
                // Previous on the already-generated page closes the window.
                Find<Button>(window, "btn_previous").PerformClick();
                Assert.True(window.IsDisposed);
            });
        }

        [Fact]
        public void ACertificateNeverIssuedEndsInTheTimeoutPage() {
            Run(() => {
                MainForm window = ToGenKeys("REQ-1003");
                GenerateKeysIn(window, CertificateManagerTests.PROVIDER);
                // REQ-1003 is never issued, so the wizard waits for the certificate and ends in
                // ERROR_TIMEOUT.
                Assert.Equal(RequestWizardSteps.ERROR_TIMEOUT, Step);
                window.Close();
            });
        }

        [Fact]
        public void AServiceOutOfReachShowsTheSoapErrorPageWhoseEndExits() {
            Run(() => {
                MainForm window = BeginWizard();
                // Moved only after the wizard has begun, so the welcome page loads and the next
                // request reaches nothing listening.
                PKIServicesStandIn.PointAt("http://127.0.0.1:1/pki/PKIServices?wsdl");
                SOAPException error = Assert.Throws<SOAPException>(() => EnterCode(window, "REQ-1001"));
                Type program = typeof(MainForm).Assembly.GetType("EvroLor.Program");
                // Sets the program's private static LOGGER and then calls ShowExceptionDetails
                // directly with the caught error, both by reflection, since Main is not run here.
                program.GetField("LOGGER", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, ObdeNia.logger.LoggerFactory.Instance.GetLogger(program));
                program.GetMethod("ShowExceptionDetails", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { error });
                Assert.IsType<SOAPExceptionComponent>(Page(window));
                // On the SOAP error page, this button closes the window.
                Find<Button>(window, "btn_begin").PerformClick();
                Assert.True(window.IsDisposed);
            });
        }

        [Fact]
        public void TheLockScreenShowsOnceAtATime() {
            Run(() => {
                MainForm window = Start();
                var lockScreen = new Processing();
                Assert.True(window.StartLockScreen(lockScreen));
                Assert.True(lockScreen.Visible);
                // While the lock screen is shown, a second start is refused; after EndLockScreen,
                // it can be started again.
                Assert.False(window.StartLockScreen(lockScreen));
                window.EndLockScreen(lockScreen);
                Assert.False(lockScreen.Visible);
                Assert.True(window.StartLockScreen(lockScreen));
                window.Close();
            });
        }

        [Fact]
        public void ThePasswordIsRefusedEmptyTooLongOrNotMatching() {
            Run(() => {
                var dialog = new PasswordProtect();
                dialog.Show();
                var password = Find<InputLabelAndData>(dialog, "password");
                var confirm = Find<InputLabelAndData>(dialog, "confirm_password");
                Action accept = () => Find<Button>(dialog, "btn_accept").PerformClick();

                accept();
                // With both fields empty, the error is shown on the confirmation field.
                Assert.Equal(StringResources.passwd_not_empty, confirm.ErrorMsg);
                password.Value = new string('a', 33);
                confirm.Value = password.Value;
                accept();
                // 33 characters, one over the limit of 32, are refused, and the password field is
                // cleared.
                Assert.Equal(string.Format(StringResources.password_too_long, 32), confirm.ErrorMsg);
                Assert.Equal("", password.Value);
                password.Value = "Secret123";
                confirm.Value = "Secret124";
                accept();
                Assert.Equal(StringResources.passwd_not_match, confirm.ErrorMsg);
                // A mismatch is refused and doesn't close the dialog with OK.
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                password.Value = " Secret123 ";
                confirm.Value = " Secret123 ";
                accept();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // Surrounding spaces are trimmed before the check, so the result is the password
                // without them.
                Assert.Equal("Secret123", dialog.Password);
            });
        }

        [Fact]
        public void TheFileNameIsTheSubjectsCommonName() {
            Run(() => {
                Start().Close();
                // The private GetFileName is called by reflection with certificates from
                // CertificateManagerTests.Issue, whose subjects print as written.
                MethodInfo fileName = typeof(SuccessContent).GetMethod("GetFileName", BindingFlags.NonPublic | BindingFlags.Instance);
                var page = new SuccessContent();
                Func<string, string> nameFor = subject => (string)fileName.Invoke(page,
                    new object[] { CertificateManagerTests.Issue(subject, CertificateManagerTests.CA_KEYS.Public) });
                // With a CN and other parts, the name is only the CN value, with spaces turned
                // into underscores.
                Assert.Equal("Juan_Carlos_Pereira_Silva", nameFor("CN=Juan Carlos Pereira Silva, SERIALNUMBER=DNI12345678, C=UY"));
                // A subject with only a CN is used whole, with '=' and spaces turned into
                // underscores.
                Assert.Equal("CN_Solo_Nombre", nameFor("CN=Solo Nombre"));
                // With no CN, the whole subject is used, and every '=', ' ', '.' and ',' becomes
                // '_': ".," plus the space after "A" give the three underscores.
                Assert.Equal("O_Ejemplo_S_A___C_UY", nameFor("O=Ejemplo S.A., C=UY"));
                Assert.Equal("Ana_Gomez", nameFor("CN=Ana Gomez, OU=Ventas, OU=Compras, C=UY"));
                // A quoted comma inside O doesn't split the subject, so the CN is still found.
                Assert.Equal("Ana_Gomez", nameFor("CN=Ana Gomez, O=\"Ejemplo, S.A.\", C=UY"));
            });
        }
    }
}
