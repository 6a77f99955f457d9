using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using EvroLor;
using EvroLor.Components;
using EvroLor.Components.RequestWizard;
using EvroLor.Components.Utilities;
using ObdeNia.logger;
using SytaTo.Configuration;

namespace Security.Tests {
    /// <summary>
    /// Runs the program's windows on one thread of their own (under the display that xvfb-run gives), and starts
    /// it afresh for each test: its singletons anew, the main window shown, as Program.Main joins them.
    /// </summary>
    internal static class ProgramUnderTest {
        private static readonly BlockingCollection<Action> WORK = new BlockingCollection<Action>();

        static ProgramUnderTest() {
            var thread = new Thread(() => {
                foreach (Action action in WORK.GetConsumingEnumerable()) {
                    action();
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs the action on the windows' thread and hands back what it threw.
        /// </summary>
        internal static void Run(Action action) {
            Exception error = null;
            using (var done = new ManualResetEventSlim()) {
                WORK.Add(() => {
                    try {
                        action();
                    } catch (Exception e) {
                        error = e;
                    } finally {
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null) {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        internal static MainForm Start() {
            Config.Instance.Init();
            if (LoggerFactory.Instance.LogFiles == null) {
                LoggerFactory.Instance.Configure(Config.Instance.LoggerConfig);
            }
            Renew<ComponentsController>();
            Renew<RequestWizardController>();
            Renew<RequestWizardModel>();
            typeof(ComponentsController).GetField("PROCESSING_LOCK_DIALOG", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new Lazy<Processing>(() => new Processing()));
            var window = new MainForm();
            window.Show();
            Application.DoEvents();
            return window;
        }

        private static void Renew<T>() {
            T instance = (T)Activator.CreateInstance(typeof(T), true);
            typeof(T).GetField("INSTANCE", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Lazy<T>(() => instance));
        }

        internal static T Find<T>(Control parent, string name) where T : Control {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// The page the main window shows.
        /// </summary>
        internal static Control Page(MainForm window) {
            return window.Controls[0];
        }

        /// <summary>
        /// The page of the wizard's current step.
        /// </summary>
        internal static Control StepPage(MainForm window) {
            return Find<Panel>(window, "content_wizard").Controls[0];
        }

        /// <summary>
        /// Types the request code and presses Next, as a person does.
        /// </summary>
        internal static void EnterCode(MainForm window, string code) {
            Find<EvroLor.ControlTemplate.InputLabelAndData>(window, "input_requestId").Value = code;
            Next(window);
        }

        internal static void Next(MainForm window) {
            Find<Button>(window, "btn_next").PerformClick();
            Application.DoEvents();
        }
    }
}
