using System.Windows.Forms;

namespace EvroLor.ControlTemplate
{
    /// <summary>
    /// Text alignment of an AdvRichTextBox.
    /// </summary>
    public enum TextAlign
    {
        Left,
        Right,
        Center,
        Justify
    }

    /// <summary>
    /// Rich text box whose alignment can also be Justify.
    /// </summary>
    public class AdvRichTextBox : RichTextBox
    {
        private TextAlign selectionAlignment = TextAlign.Left;

        /// <summary>
        /// Justify has no Windows Forms alignment and shows as left.
        /// </summary>
        public new TextAlign SelectionAlignment
        {
            get { return selectionAlignment; }
            set
            {
                selectionAlignment = value;
                base.SelectionAlignment = value == TextAlign.Right ? HorizontalAlignment.Right
                    : value == TextAlign.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            }
        }

        public void Justify()
        {
            Utility.Justify(this);
        }

        /// <summary>
        /// Mono keeps the text wrapped at a width the box had before its window was made: turning WordWrap off
        /// and on wraps it again at the box's own width.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            WordWrap = !WordWrap;
            WordWrap = !WordWrap;
        }
    }
}
