/*
 * Supplies the application's shared colors, embedded fonts and drawing helpers as static members
 * of a class that cannot be instantiated. Colors are built lazily on first access. Each font
 * family is read from an assembly resource on its first request and kept in a static field with
 * its private collection for reuse, while every call returns a new Font of the requested size. The
 * other helpers map a content alignment to text-format flags, measure strings without a visible
 * control, lay a justified copy over a rich text box, and fill and outline rounded rectangles.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Drawing.Drawing2D;

namespace EvroLor.ControlTemplate
{
    internal class Utility
    {
        /// <summary>
        /// Private so the class is used only through its static members.
        /// </summary>
        private Utility()
        {
        }
        /// <summary>
        /// Each Lazy builds its Color once, on the first read of Value; the button disable color
        /// and the general disable color below hold the same gray.
        /// </summary>
        private static readonly Lazy<System.Drawing.Color> BTN_CONTROLS_BACKGROUND_COLOR = new Lazy<System.Drawing.Color>(() => { return Color.FromArgb(237, 172, 10); });
        private static readonly Lazy<System.Drawing.Color> BTN_CONTROLS_DISABLE_BACKGROUND_COLOR = new Lazy<System.Drawing.Color>(() => { return Color.FromArgb(208, 208, 208); });
        private static readonly Lazy<System.Drawing.Color> BTN_FRONT_COLOR = new Lazy<System.Drawing.Color>(() => { return Color.FromArgb(255, 255, 255); });

        private static readonly Lazy<System.Drawing.Color> LABEL_BACKGROUND_COLOR = new Lazy<System.Drawing.Color>(() => { return Color.FromArgb(0, 69, 124); });
        private static readonly Lazy<System.Drawing.Color> LABEL_ICON_BACKGROUND_COLOR = new Lazy<System.Drawing.Color>(() => { return Color.FromArgb(5, 105, 173); });
        private static readonly Lazy<System.Drawing.Color> LABEL_SELECTED_BACKGROUND_COLOR = new Lazy<System.Drawing.Color>(() => { return Color.FromArgb(37, 94, 155); });
        private static readonly Lazy<System.Drawing.Color> LABEL_FRONT_COLOR = new Lazy<System.Drawing.Color>(() => { return Color.FromArgb(255, 255, 255); });

        private static readonly Lazy<System.Drawing.Color> DISABLE_BACKGROUND_COLOR = new Lazy<System.Drawing.Color>(() => { return Color.FromArgb(208, 208, 208); });
        /// <summary>
        /// The four-argument FromArgb takes alpha first, so this border color is semi-transparent,
        /// at alpha 153 of 255.
        /// </summary>
        private static readonly Lazy<System.Drawing.Color> ERROR_BORDER_COLOR = new Lazy<System.Drawing.Color>(() => { return Color.FromArgb(153, 236, 1, 26); });
        private static readonly Lazy<System.Drawing.Color> TEXT_COLOR = new Lazy<Color>(() => { return Color.FromArgb(0, 33, 133); });

        /// <summary>
        /// Each stays null until its font method first runs and then holds the family that every
        /// later call reuses.
        /// </summary>
        private static FontFamily OXYGEN_FONT = null;
        private static FontFamily FONT_AWESOME = null;
        private static FontFamily CALIBRI_FONT = null;
        /// <summary>
        /// Each family's private collection is kept as long as the family, so it is never
        /// finalized under it.
        /// </summary>
        private static PrivateFontCollection OXYGEN_FONT_COLLECTION;
        private static PrivateFontCollection FONT_AWESOME_COLLECTION;
        private static PrivateFontCollection CALIBRI_FONT_COLLECTION;

        /// <summary>
        /// Each accessor returns the cached value of its Lazy field.
        /// </summary>
        public static Color BtnControlsBackgroundColor() { return BTN_CONTROLS_BACKGROUND_COLOR.Value; }
        public static Color BtnControlsDisableBackgroundColor() { return BTN_CONTROLS_DISABLE_BACKGROUND_COLOR.Value; }
        public static Color BtnFrontColor() { return BTN_FRONT_COLOR.Value; }
        public static Color LabelBackgroundColor() { return LABEL_BACKGROUND_COLOR.Value; }
        public static Color LabelSelectedBackgroundColor() { return LABEL_SELECTED_BACKGROUND_COLOR.Value; }
        public static Color LabelIconBackgroundColor() { return LABEL_ICON_BACKGROUND_COLOR.Value; }
        public static Color LabelFrontColor() { return LABEL_FRONT_COLOR.Value; }
        public static Color ErrorBorderColor() { return ERROR_BORDER_COLOR.Value; }
        public static Color TextColor() { return TEXT_COLOR.Value; }


        /// <summary>
        /// Paragraph text uses regular Calibri at size 14, through the same cached family as
        /// CalibriFont.
        /// </summary>
        public static Font ParagraphFont()
        {
            return CalibriFont(14);
        }
        /// <summary>
        /// Loads the family from the embedded resource only on the first call; every call then
        /// returns a new Font, which the caller owns and disposes.
        /// </summary>
        public static Font OxygenFont(int size)
        {
            if (OXYGEN_FONT == null)
            {
                // The stream can be disposed as soon as the family is built, because
                // LoadFontFamily copies its bytes into an array first.
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("EvroLor.Fonts.oxygen.Oxygen-Regular.ttf"))
                {
                    OXYGEN_FONT = LoadFontFamily(stream, out OXYGEN_FONT_COLLECTION);
                }
            }
            return new Font(OXYGEN_FONT, size, FontStyle.Regular);
        }
        /// <summary>
        /// Follows the same load-once pattern as OxygenFont, for the icon font.
        /// </summary>
        public static Font FontAwesome(int size)
        {
            if (FONT_AWESOME == null)
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("EvroLor.Fonts.FontAwesome.fontawesome-webfont.ttf"))
                {
                    FONT_AWESOME = LoadFontFamily(stream, out FONT_AWESOME_COLLECTION);
                }
            }
            return new Font(FONT_AWESOME, size, FontStyle.Regular);
        }

        /// <summary>
        /// Unlike the other two, this takes a style that defaults to regular; for example,
        /// CalibriFont(12, FontStyle.Bold) returns bold 12-point Calibri from the cached family.
        /// </summary>
        public static Font CalibriFont(Int32 size, FontStyle fontStyle = FontStyle.Regular)
        {
            if (CALIBRI_FONT == null)
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("EvroLor.Fonts.Calibri.Calibri.ttf"))
                {
                    CALIBRI_FONT = LoadFontFamily(stream, out CALIBRI_FONT_COLLECTION);
                }
            }
            return new Font(CALIBRI_FONT, size, fontStyle);
        }

        /// <summary>
        /// Allocates a buffer of stream.Length bytes, so the stream must report its length, fills
        /// it with one Read and passes the bytes to the byte-array overload.
        /// </summary>
        public static FontFamily LoadFontFamily(Stream stream, out PrivateFontCollection fontCollection)
        {
            byte[] fontData = new byte[stream.Length];
            stream.Read(fontData, 0, fontData.Length);
            return LoadFontFamily(fontData, out fontCollection);
        }
        /// <summary>
        /// Registers the bytes as a memory font in a new private collection, and hands that
        /// collection back through fontCollection so the caller controls how long it lives.
        /// </summary>
        public static FontFamily LoadFontFamily(byte[] buffer, out PrivateFontCollection fontCollection)
        {
            // Pinning stops the garbage collector from moving the array while AddMemoryFont reads
            // it through a raw pointer.
            GCHandle gcHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                // The pointer addresses element 0, and the length passed with it covers the whole
                // buffer.
                IntPtr fontPtr = Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0);
                fontCollection = new PrivateFontCollection();
                fontCollection.AddMemoryFont(fontPtr, buffer.Length);
                // Mono's libgdiplus can't measure a font of a private collection, so the family of the
                // same name installed on the machine (Debian's font packages) is the one used.
                return new FontFamily(fontCollection.Families[0].Name);
            }
            finally
            {
                // The handle is freed in finally, so the pin is released even when adding the font
                // throws.
                gcHandle.Free();
            }
        }
        /// <summary>
        /// Maps a ContentAlignment to the TextFormatFlags that TextRenderer uses; for example,
        /// MiddleRight gives Right | VerticalCenter, and TopLeft falls to the default case, whose
        /// zero-valued flags mean top-left.
        /// </summary>
        public static TextFormatFlags TextAlignToTextFormatFlags(ContentAlignment contentAlignment)
        {
            // Starts at zero, and every path through the switch overwrites it.
            TextFormatFlags format = new TextFormatFlags();
            switch (contentAlignment)
            {
                case ContentAlignment.MiddleCenter:
                    format = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleLeft:
                    format = TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.TopCenter:
                    format = TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.BottomCenter:
                    format = TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.BottomLeft:
                    format = TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    format = TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
                case ContentAlignment.MiddleRight:
                    format = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                // Case order does not matter in a C# switch, so the TopRight case below is still
                // matched; TopLeft is the only alignment that reaches this branch.
                default:
                    format = TextFormatFlags.Default;
                    break;
                case ContentAlignment.TopRight:
                    format = TextFormatFlags.Right;
                    break;
            }
            return format;
        }
        /// <summary>
        /// Measures with a Graphics made from a throwaway 1x1 bitmap, so no control or window
        /// handle is needed, and disposes both before returning.
        /// </summary>
        internal static SizeF TextSize(string text, Font font)
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                return g.MeasureString(text, font);
            }
        }

        /// <summary>
        /// Builds a read-only copy of the box's text, aligned to Justify, with the same size,
        /// colors, font, border and URL detection, and adds it as a child that covers the original
        /// at the default location.
        /// </summary>
        public static void Justify(AdvRichTextBox textContainer)
        {
            AdvRichTextBox justifiedTextBox = new AdvRichTextBox()
            {
                SelectionAlignment = TextAlign.Justify,
                SelectedText = textContainer.Text,
                Width = textContainer.Width,
                Height = textContainer.Height,
                ForeColor = textContainer.ForeColor,
                Font = textContainer.Font,
                BorderStyle = textContainer.BorderStyle,               
                ReadOnly = true,
                BackColor = textContainer.BackColor,
                DetectUrls = textContainer.DetectUrls

            };

            // Change the private event
            FieldInfo eventFieldInfo = typeof(Component).GetField("events", BindingFlags.Instance | BindingFlags.NonPublic);

            // Get its value
            object eventFieldInfoValue = eventFieldInfo.GetValue(textContainer);

            // Set it to other control
            eventFieldInfo.SetValue(justifiedTextBox, eventFieldInfoValue);

            // Because the child now shares the container's event handler list, handlers attached
            // to textContainer also run for events the child raises.
            textContainer.Controls.Add(justifiedTextBox);
        }


        /// <summary>
        /// Builds a closed path from four quarter-circle corners of diameter 2 * radius, going
        /// clockwise from the top right, and GraphicsPath joins consecutive arcs with straight
        /// edges. With X = 0, Y = 0, width = 100, height = 40 and radius = 5, the first arc sits in
        /// the 10 by 10 square at (90, 0) and sweeps from 270 to 360 degrees.
        /// </summary>
        public static void DrawRoundRect(Graphics g, Pen p, float X, float Y, float width, float height, float radius, Brush bgColor)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            // Closing the figure adds the top edge, from the end of the top-left arc back to the
            // start of the top-right one.
            gp.CloseFigure();
            // The fill goes first so that the pen's outline is drawn over it and stays visible.
            g.FillPath(bgColor, gp);
            g.DrawPath(p, gp);
            // Only the path is released here; the pen, the brush and the Graphics remain owned by
            // the caller.
            gp.Dispose();  
        }
    }
}
