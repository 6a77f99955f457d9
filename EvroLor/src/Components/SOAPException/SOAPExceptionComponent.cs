/*
 * Shows an error screen with a logo, a read-only message box and one button that exits the
 * application through ComponentsController. LoadLanguage fills the button and message from string
 * resources. The Load handler centres the message, pins the button to the bottom centre and copies
 * the component's background onto the text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using EvroLor.ControlTemplate;

namespace EvroLor.Components.SOAPException
{
    public partial class SOAPExceptionComponent : BaseComponent
    {
        public SOAPExceptionComponent()
        {
            InitializeComponent();
        }

        private void btn_end_Click(object sender, EventArgs e)
        {
            ComponentsController.Instance.Exit();
        }

        public override void LoadLanguage()
        {
            btn_end.Text = Resource.StringResources.btn_end;
            soapError_text.Text = Resource.StringResources.soapError_text;
            // A blank line separates the error message from the support text appended next.
            soapError_text.Text += "\r\n\r\n";
            soapError_text.Text += Resource.StringResources.tallaro_tecnical_support2;
        }

        private void SOAPExceptionComponent_OnLoad(object sender, EventArgs e)
        {
            //POSICIONA BOTON
            Size buttonSize = this.btn_end.DrawSize;
            int x_btn = (this.Width - buttonSize.Width) / 2;
            int y_btn = this.Height - buttonSize.Height;
            this.btn_end.Location = new Point(x_btn, y_btn);

            //POSICIONA TEXTO
            Size textSize = this.soapError_text.Size;
            int x_text = (this.Width - textSize.Width) / 2;
            // With the designer sizes 783x565 and 700x150, the text lands at (41, 207); integer
            // division drops the odd half pixel.
            int y_text = (this.Height - textSize.Height) / 2;
            this.soapError_text.Location = new Point(x_text, y_text);

            //SETEA COLOR DE FONDO
            this.soapError_text.BackColor = this.BackColor;
            Utility.Justify(soapError_text);
        }

        private void supportLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // DetectUrls, set in the designer, makes links in the support text clickable, and the
            // clicked text is passed to Process.Start.
            System.Diagnostics.Process.Start(e.LinkText);
        }
    }
}
