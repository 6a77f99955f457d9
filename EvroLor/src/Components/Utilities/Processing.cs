/*
 * An always-on-top wait window with no control box that shows a localized processing message.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using EvroLor.Resource;
using EvroLor.ControlTemplate;


namespace EvroLor.Components.Utilities
{
       public partial class Processing : System.Windows.Forms.Form
    {
        public Processing()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // This is set before the lookup below so it reads the Spanish (Uruguay) string, and it
            // changes the culture of the whole calling thread.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ES-UY");
            this.label_processing.Text = StringResources.global_processing;
        }
    }
}
