/*
 * A CheckBox that paints itself in the current theme. OnPaint clears to the ancestor's background,
 * then draws either an outlined box or a recoloured check bitmap, then the text. Mouse handlers
 * attached in OnCreateControl keep MouseState current, and OnPaint reads it to colour the
 * unchecked box outline. GetPreferredSize fixes the height at 17 and sizes the width to the
 * measured text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace GALVOTRO
{
    public class GarneroCheckBox : CheckBox
    {
        const int _margin = 1;
        const int _buffer = 5;

        public GarneroCheckBox()
        {
            BackColor = Color.Transparent;
            ForeColor = Theme.Current.LabelTC;
            this.Font = Theme.Current.TextFont;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int controlSize = 17;
            // Text offset: 1 + (17 - 3) + 5 = 20 pixels, matching the box height OnPaint derives
            // from a 17-pixel-tall control.
            int x = _margin+(controlSize-3) + _buffer;
            string displayText = MiscHelper.GetDisplayText(Text);
            using (var graphics = CreateGraphics())
                return new Size(x+(int)graphics.MeasureString(displayText, Theme.Current.TextFont).Width, controlSize);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color ancestorBackColor = ThemeHelper.GetAncestorBackColor(this, Theme.Current.Layer1BGC);
            g.Clear(ancestorBackColor);

            // The box is a square 3 pixels shorter than the client height. For example, a height
            // of 17 gives a 14-pixel box with the text starting at x = 19.
            int checkHeight = ClientRectangle.Height - 3;
            int textX = checkHeight + _buffer;
            Rectangle textRect = new Rectangle(textX, 0, Width - textX, ClientRectangle.Height);
            Rectangle checkRect = new Rectangle(_margin, _margin, checkHeight, checkHeight);
            if (CheckAlign == ContentAlignment.MiddleRight)
            {
                // Right alignment: for a 14-pixel box, it sits at Width - 16. The text starts at
                // the margin and ends 5 pixels before the box.
                checkRect = new Rectangle(Width - checkHeight - _margin - 1, _margin, checkHeight, checkHeight);
                textX = _margin;
                textRect = new Rectangle(textX, 0, checkRect.X - _buffer, ClientRectangle.Height);
            }

            Color textColor = Theme.Current.LabelTC;
            Color checkColor = MouseState == MouseState.HOVER || MouseState == MouseState.DOWN ? Theme.Current.BrandColor1 : Theme.Current.LabelTC;
            Color check = Theme.Current.BrandColor1;

            // Disabled colours override the hover colour. The check bitmap is greyed as well.
            if (!Enabled)
            {
                textColor = Theme.Current.DisabledTC;
                checkColor = Theme.Current.DisabledTC;
                check = Theme.Current.DisabledTC;
            }

            if (Checked)
            {
                checkColor = Theme.Current.BrandColor1;
                // The bitmap is drawn 1 pixel wider and taller than the outline square.
                DrawCheck(g, new Rectangle(checkRect.X, checkRect.Y, checkRect.Width + 1, checkRect.Height + 1), check);
            }
            
            if (!Checked)
                using (var pen = new Pen(checkColor, 1))
                    g.DrawRectangle(pen, checkRect);

            string displayText = MiscHelper.GetDisplayText(Text);
            TextRenderer.DrawText(g, displayText, Theme.Current.TextFont, textRect, textColor, ancestorBackColor, MiscHelper.GetTextFormat(CheckAlign));
        }

        /// <summary>
        /// Maps pure magenta at the given alpha to the new colour at that same alpha. Only exact
        /// ARGB matches are replaced.
        /// </summary>
        ColorMap GetColorMap(int alpha, Color newColor)
        {           
            return new ColorMap
            {
                OldColor = Color.FromArgb(alpha, 255, 0, 255),
                NewColor = Color.FromArgb(alpha, newColor.R, newColor.G, newColor.B)
            };
        }

        /// <summary>
        /// Covers four alpha levels of magenta. Pixels at any other alpha are drawn unchanged.
        /// </summary>
        ColorMap[] GetRemapTable(Color newColor)
        {
            return new[]
            {
                GetColorMap(255, newColor), // 100%
                GetColorMap(0xA0, newColor), // 63%
                GetColorMap(0x50, newColor), // 31%
                GetColorMap(0x3C, newColor), // 24%
            };
        }

        void DrawCheck(Graphics g, Rectangle rect, Color color)
        {
            Image image = Properties.Resources.checkbox_checked;
            ImageAttributes ia = new ImageAttributes();
            // The remap applies only to bitmap colour adjustment, where it replaces magenta pixels
            // with the requested colour.
            ia.SetRemapTable(GetRemapTable(color), ColorAdjustType.Bitmap);
            g.DrawImage(image, rect,
                0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
            ia.Dispose();
        }

        MouseState MouseState { get; set; }

        /// <summary>
        /// Handlers are attached only at run time. In design mode, MouseState keeps its default
        /// value, OUT.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (this.DesignMode)
                return;

            MouseState = MouseState.OUT;
            this.MouseEnter += (sender, args) => { MouseState = MouseState.HOVER; };
            this.MouseLeave += (sender, args) => { MouseState = MouseState.OUT; };
            this.MouseDown += (sender, args) => { MouseState = MouseState.DOWN; };
            this.MouseUp += (sender, args) => { MouseState = MouseState.HOVER; };
        }
    }

    /// <summary>
    /// OUT is the first member and therefore the default value.
    /// </summary>
    public enum MouseState
    {
        OUT,
        HOVER,
        DOWN
    }
}
