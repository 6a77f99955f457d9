/*
 * Starts the desktop application by loading configuration, setting up logging from it, setting the
 * UI culture to Spanish (Uruguay), hooking UI-thread and app-domain exception handlers, and then
 * running MainForm until it closes. Both handlers log the exception and pass it to
 * ShowExceptionDetails. That method shows a SOAP error page for SOAPException and a message box
 * for anything else. Only the app-domain handler then exits the process.
 */
using EvroLor.Components;
using EvroLor.Resource;
using SytaTo.Configuration;
using System;
using System.Threading;
using System.Windows.Forms;
using ObdeNia.logger;
using EvroLorWSProxy.exception;

namespace EvroLor
{
    internal static class Program
    {
        private static Logger LOGGER;

        [STAThread]
        private static void Main()
        {
            // Config is initialised first because the logger settings on the next step are read
            // from it.
            Config.Instance.Init();

            LoggerFactory.Instance.Configure(Config.Instance.LoggerConfig);
            LOGGER = LoggerFactory.Instance.GetLogger(typeof(Program));

            LOGGER.Info("Begin program: " + Application.ProductName + " " + Application.ProductVersion, null);

            // Resource lookups such as StringResources use this UI culture from here on.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ES-UY");

            // Both handlers are attached before Application.Run so exceptions raised while the
            // form runs reach them.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());

            // Reached only after the main form closes and Application.Run returns.
            LOGGER.Info("End program.", null);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LOGGER.Error(e.Exception.Message, e.Exception);
            ShowExceptionDetails(e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception Ex = e.ExceptionObject as Exception;
            LOGGER.Error(Ex.Message, Ex);
            ShowExceptionDetails(Ex);
            // Ends the process with exit code 1 once the details have been shown.
            Environment.Exit(1);
        }

        private static void ShowExceptionDetails(Exception Ex)
        {
            LOGGER.Error(Ex.Message, Ex);
            if (Ex is SOAPException)
            {
                // Logs the services URL so the endpoint in use is recorded next to the SOAP fault.
                LOGGER.Info("PKI Services URL: " + EvroLorProxy.proxy.EvroLorWSProxy.Instance.ServicesURL, null);
                ComponentsController.Instance.ShowSOAPExceptionPage();
            }
            else
            {
                MessageBox.Show(Ex.TargetSite.ToString(), StringResources.error_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
