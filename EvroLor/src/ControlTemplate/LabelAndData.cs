/*
 * Two composite controls each pair a Label with a value. OutputLabelAndValue has a fixed 700×36
 * layout split at x = 350. InputLabelAndData lays out its children through SetSize, which always
 * reserves a strip for an error line below the input. It also passes keyboard focus to its text
 * box.
 */
using System.Drawing;
using System.Windows.Forms;
using EvroLor.Fonts.FontAwesome;

namespace EvroLor.ControlTemplate
{
    /// <summary>
    /// A labelled value: the label on the left half, the value on the right.
    /// </summary>
    public class OutputLabelAndValue : UserControl
    {
        private readonly Label label = new Label();
        private readonly OutputValue value = new OutputValue();

        public OutputLabelAndValue()
        {
            // These bounds replace the 350×48 size that the Label and OutputValue constructors
            // set, so both halves are 36 pixels high.
            label.Bounds = new Rectangle(0, 0, 350, 36);
            value.Bounds = new Rectangle(350, 0, 350, 36);
            Size = new Size(700, 36);
            Controls.Add(label);
            Controls.Add(value);
        }

        public string Label { get { return label.Text; } set { label.Text = value; } }
        public FontAwesomeIcons Icon { get { return label.Icon; } set { label.Icon = value; } }
        /// <summary>
        /// In the setter, the implicit parameter named value hides the field, hence this.value. In
        /// the getter, value refers to the field.
        /// </summary>
        public string Value { get { return value.Text; } set { this.value.Text = value; } }
    }

    /// <summary>
    /// A labelled text input, with an error message under it.
    /// </summary>
    public class InputLabelAndData : UserControl
    {
        /// <summary>
        /// This is the height of the strip below the label-and-input row that holds the error text.
        /// </summary>
        private const int ERROR_HEIGHT = 24;
        private readonly Label label = new Label();
        private readonly TextBox data = new TextBox();
        private readonly System.Windows.Forms.Label error = new System.Windows.Forms.Label();
        /// <summary>
        /// This mirrors error.Visible, which the ShowError setter keeps in step.
        /// </summary>
        private bool showError;

        public InputLabelAndData()
        {
            data.Font = Utility.CalibriFont(14);
            data.ForeColor = Utility.TextColor();
            error.Font = Utility.CalibriFont(11);
            error.ForeColor = Utility.ErrorBorderColor();
            error.Visible = false;
            Controls.Add(label);
            Controls.Add(data);
            Controls.Add(error);
            // This call comes after the font is set, because SetSize centres the text box
            // vertically by data.Height, which depends on that font.
            SetSize(700, 48);
        }

        public string Label { get { return label.Text; } set { label.Text = value; } }
        public FontAwesomeIcons Icon { get { return label.Icon; } set { label.Icon = value; } }
        public string Value { get { return data.Text; } set { data.Text = value; } }
        public char PasswordChar { get { return data.PasswordChar; } set { data.PasswordChar = value; } }
        public string ErrorMsg { get { return error.Text; } set { error.Text = value; } }

        public bool ShowError
        {
            get { return showError; }
            set
            {
                showError = value;
                error.Visible = value;
            }
        }

        /// <summary>
        /// Lays the label and the input side by side in that size, the error line under the input.
        /// </summary>
        public void SetSize(int width, int height)
        {
            label.Bounds = new Rectangle(0, 0, width / 2, height);
            // For a width of 701, the label gets 350 and the input gets 701 - 350 = 351, so odd
            // widths lose no pixel. The input's y is half the height left over by the text box.
            data.Bounds = new Rectangle(width / 2, (height - data.Height) / 2, width - width / 2, data.Height);
            error.Bounds = new Rectangle(width / 2, height, width - width / 2, ERROR_HEIGHT);
            // With the constructor's 700×48, the control is 72 pixels high. The error strip is
            // reserved even while the message is hidden.
            Size = new Size(width, height + ERROR_HEIGHT);
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus given to the composite moves on to the text box, so typing goes straight into
            // the input.
            data.Focus();
        }
    }
}
