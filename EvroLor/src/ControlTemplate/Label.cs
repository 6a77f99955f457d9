/*
 * There are three label styles here. Label paints itself: a square icon cell as wide as the label
 * is tall, holding a Font Awesome glyph, then the text 10 pixels after it. With no icon, the text
 * starts 10 pixels from the left edge. LabelTitle and OutputValue only set fonts, colours, padding
 * and size in their constructors and leave painting to the base class.
 */
using System.Drawing;
using System.Windows.Forms;
using EvroLor.Fonts.FontAwesome;

namespace EvroLor.ControlTemplate
{
    /// <summary>
    /// Label with a Font Awesome icon in a square on its left.
    /// </summary>
    public class Label : System.Windows.Forms.Label
    {
        /// <summary>
        /// NULL is the default, so a new Label draws no icon cell.
        /// </summary>
        private FontAwesomeIcons icon = FontAwesomeIcons.NULL;

        public Label()
        {
            Font = Utility.OxygenFont(11);
            ForeColor = Utility.LabelFrontColor();
            BackColor = Utility.LabelBackgroundColor();
            Size = new Size(350, 48);
        }

        public FontAwesomeIcons Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                // The setter repaints so that the new glyph, or the removal of the cell, shows at
                // once.
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            // The icon cell is square. At the constructor's height of 48 it is 48×48, and the
            // glyph font is 48 / 3 = 16, using integer division.
            int iconWidth = icon == FontAwesomeIcons.NULL ? 0 : Height;
            if (iconWidth > 0)
            {
                using (Brush brush = new SolidBrush(Utility.LabelIconBackgroundColor()))
                using (Font iconFont = Utility.FontAwesome(Height / 3))
                {
                    e.Graphics.FillRectangle(brush, 0, 0, iconWidth, Height);
                    // The enum value is the glyph's code point, so casting it to char gives the
                    // character to draw with the icon font.
                    TextRenderer.DrawText(e.Graphics, ((char)icon).ToString(), iconFont, new Rectangle(0, 0, iconWidth, Height),
                        ForeColor, Utility.TextAlignToTextFormatFlags(ContentAlignment.MiddleCenter));
                }
            }
            // At the default 350×48 size with an icon, the text area starts at x = 58 and is 292
            // pixels wide.
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(iconWidth + 10, 0, Width - iconWidth - 10, Height),
                ForeColor, Utility.TextAlignToTextFormatFlags(ContentAlignment.MiddleLeft));
        }
    }

    /// <summary>
    /// Title of a wizard step.
    /// </summary>
    public class LabelTitle : System.Windows.Forms.Label
    {
        public LabelTitle()
        {
            AutoSize = true;
            Padding = new Padding(8, 10, 8, 10);
            Font = Utility.OxygenFont(11);
            ForeColor = Utility.LabelFrontColor();
            BackColor = Utility.LabelBackgroundColor();
        }
    }

    /// <summary>
    /// A value shown beside its label.
    /// </summary>
    public class OutputValue : System.Windows.Forms.Label
    {
        public OutputValue()
        {
            Font = Utility.CalibriFont(12);
            ForeColor = Utility.TextColor();
            BackColor = Color.White;
            TextAlign = ContentAlignment.MiddleLeft;
            Padding = new Padding(10, 0, 0, 0);
            Size = new Size(350, 48);
        }
    }
}
