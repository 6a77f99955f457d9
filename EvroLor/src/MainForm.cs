using System.Drawing;
using System.Windows.Forms;
using EvroLor.Components;
using EvroLor.Components.Utilities;
using EvroLor.Resource;
using ObdeNia.wizard;

namespace EvroLor
{
    /// <summary>
    /// The main window: it shows one page at a time and, while a step processes, the lock screen.
    /// </summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(783, 565);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = StringResources.global_title;
            ComponentsController.Instance.Window = this;
            ComponentsController.Instance.ShowWelcomePage();
        }

        internal void UpdateContent(BaseComponent content)
        {
            SuspendLayout();
            Controls.Clear();
            Controls.Add(content);
            ResumeLayout();
        }

        /// <summary>
        /// Shows the lock screen unless it is open and showing already; says whether it showed it. It is
        /// drawn before the step processes, as the step holds the window's thread.
        /// </summary>
        internal bool StartLockScreen(Processing lockScreen)
        {
            if (lockScreen.Visible && ComponentsController.Instance.CheckOpened(lockScreen))
            {
                return false;
            }
            lockScreen.Show(this);
            Application.DoEvents();
            lockScreen.Refresh();
            return true;
        }

        /// <summary>
        /// Hides the lock screen: it is shown again on the next step.
        /// </summary>
        internal void EndLockScreen(Processing lockScreen)
        {
            lockScreen.Hide();
        }

        /// <summary>
        /// Validates and processes the step while the lock screen shows.
        /// </summary>
        internal void LockScreenWaitToProcessing(Processing lockScreen, WizardProcessObserver handler)
        {
            bool isWaiting = StartLockScreen(lockScreen);
            try
            {
                if (handler.Validate())
                {
                    handler.Process();
                }
            }
            finally
            {
                if (isWaiting)
                {
                    EndLockScreen(lockScreen);
                }
            }
        }
    }
}
