/*
 * Shows the start screen: a logo, a read-only justified welcome text and a button that opens the
 * request wizard through ComponentsController. LoadLanguage sets both texts from string resources.
 * The Load handler centres the text, puts the button at the bottom centre and copies the
 * component's background colour onto the text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using EvroLor.ControlTemplate;

namespace EvroLor.Components.Welcome
{
    public partial class WelcomeComponent : BaseComponent
    {
        public WelcomeComponent()
        {
            InitializeComponent();
        }

        private void btn_begin_Click(object sender, EventArgs e)
        {
            ComponentsController.Instance.ShowRequestWizard();
        }

        public override void LoadLanguage()
        {
            btn_begin.Text = Resource.StringResources.global_begin;
            welcome_text.Text = Resource.StringResources.welcome_text;
        }

        private void WelcomeComponent_OnLoad(object sender, EventArgs e)
        {
            //POSICIONA BOTON
            Size buttonSize = this.btn_begin.DrawSize;
            // The button is centered horizontally,
            // with its bottom edge flush with the component's bottom.
            int x_btn = (this.Width - buttonSize.Width) / 2;
            int y_btn = this.Height - buttonSize.Height;
            this.btn_begin.Location = new Point(x_btn, y_btn);

            //POSICIONA TEXTO
            Size textSize = this.welcome_text.Size;
            int x_text = (this.Width - textSize.Width) / 2;
            // With the designer sizes 783x565 and 700x100, the text lands at (41, 232).
            int y_text = (this.Height - textSize.Height) / 2;
            this.welcome_text.Location = new Point(x_text, y_text);

            //SETEA COLOR DE FONDO
            this.welcome_text.BackColor = this.BackColor;
            // The background is copied just above so the borderless text box blends into the
            // component.
            Utility.Justify(welcome_text);
        }
    }
}
