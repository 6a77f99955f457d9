/*
 * This is a flat, borderless button that paints itself. The drawn text lives in internalText, and
 * the Text setter forwards to it. Every text change resizes the button to DrawSize and repaints
 * it. OnPaint clears to the parent's colour, fills a rounded rectangle and centres the text over
 * it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvroLor.ControlTemplate
{
    /// <summary>
    /// Rounded button that sizes itself to its text and padding.
    /// </summary>
    public class ControlsButton : Button
    {
        /// <summary>
        /// This field never holds null, because the InternalText setter turns null into an empty
        /// string, so DrawSize always has a string to measure.
        /// </summary>
        private string internalText = "";

        public ControlsButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            Font = Utility.OxygenFont(12);
            Padding = new Padding(25, 10, 25, 10);
            BackColor = Utility.BtnControlsBackgroundColor();
            ForeColor = Utility.BtnFrontColor();
        }

        /// <summary>
        /// The text drawn on the button; setting Text sets it too.
        /// </summary>
        public string InternalText
        {
            get { return internalText; }
            set
            {
                internalText = value ?? "";
                // The button is resized only here. Changing Font or Padding later leaves the size
                // as it was until the text is set again.
                Size = DrawSize;
                Invalidate();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                InternalText = value;
            }
        }

        /// <summary>
        /// The text's size plus the padding.
        /// </summary>
        public Size DrawSize
        {
            get
            {
                Size text = Size.Ceiling(Utility.TextSize(InternalText, Font));
                // For example, text measuring 80×19 with the constructor's padding of 25, 10, 25,
                // 10 gives a size of 130×39.
                return new Size(text.Width + Padding.Horizontal, text.Height + Padding.Vertical);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clearing to the parent's background makes the area outside the rounded shape blend
            // in. Without a parent, the system control colour is used.
            e.Graphics.Clear(Parent == null ? SystemColors.Control : Parent.BackColor);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The pen and the brush share one colour, so the outline matches the fill, including
            // in the disabled colour.
            Color background = Enabled ? BackColor : Utility.BtnControlsDisableBackgroundColor();
            using (Brush brush = new SolidBrush(background))
            using (Pen pen = new Pen(background))
            {
                // Using Width - 1 and Height - 1 keeps the right and bottom edges of the shape
                // inside the client area.
                Utility.DrawRoundRect(e.Graphics, pen, 0, 0, Width - 1, Height - 1, 5, brush);
            }
            TextRenderer.DrawText(e.Graphics, InternalText, Font, ClientRectangle, ForeColor,
                Utility.TextAlignToTextFormatFlags(ContentAlignment.MiddleCenter));
        }
    }
}
