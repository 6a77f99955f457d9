/*
 * Three styled controls: ErrorBox paints Msg centered over a rounded, red-bordered white panel and
 * repaints when Msg changes or it resizes; CheckBox exposes its checked state as Value; ComboBox
 * binds ComboBoxItem lists and returns the chosen item's Value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvroLor.ControlTemplate
{
    /// <summary>
    /// Message in a red-bordered box, hidden until it is made visible.
    /// </summary>
    public class ErrorBox : Control
    {
        private string msg = "";

        public ErrorBox()
        {
            Visible = false;
            Font = Utility.CalibriFont(12);
            ForeColor = Utility.TextColor();
            // Without ResizeRedraw a resize would repaint only the newly exposed area, leaving the
            // border at its old size.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public string Msg
        {
            get { return msg; }
            set
            {
                msg = value;
                // Invalidate queues a repaint so the new text appears without waiting for another
                // paint.
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clearing with the parent's color makes the corners outside the rounded border match
            // the background; with no parent the system control color is used.
            e.Graphics.Clear(Parent == null ? SystemColors.Control : Parent.BackColor);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(Utility.ErrorBorderColor(), 2))
            {
                // The rectangle starts one pixel in and is three pixels smaller, e.g. 1 to 198
                // across a 200-pixel box, so the 2-pixel pen stays inside.
                Utility.DrawRoundRect(e.Graphics, pen, 1, 1, Width - 3, Height - 3, 5, Brushes.White);
            }
            TextRenderer.DrawText(e.Graphics, Msg, Font, ClientRectangle, ForeColor,
                Utility.TextAlignToTextFormatFlags(ContentAlignment.MiddleCenter));
        }
    }

    /// <summary>
    /// Check box whose Value is its checked state.
    /// </summary>
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        public bool Value { get { return Checked; } set { Checked = value; } }
    }

    /// <summary>
    /// Drop-down list of ComboBoxItem, showing their names.
    /// </summary>
    public class ComboBox : System.Windows.Forms.ComboBox
    {
        public ComboBox()
        {
            // DropDownList prevents typed text, so the selection is always one of the bound items.
            DropDownStyle = ComboBoxStyle.DropDownList;
            Font = Utility.CalibriFont(14);
            ForeColor = Utility.TextColor();
        }

        public void SetIDataSource(System.Collections.Generic.List<ObdeNia.ui.ComboBoxItem> items)
        {
            DisplayMember = "Name";
            DataSource = items;
        }

        /// <summary>
        /// The chosen item's Value, or null when nothing is chosen.
        /// </summary>
        public object Selected
        {
            get
            {
                ObdeNia.ui.ComboBoxItem item = SelectedItem as ObdeNia.ui.ComboBoxItem;
                return item == null ? null : item.Value;
            }
        }
    }
}
