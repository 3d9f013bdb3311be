/*
 * Draws a WinForms button from theme styles, unless the current theme is the Windows one; then the
 * constructor skips all setup and each override hands off to the stock Button. Mouse and focus
 * handlers only record an interaction state in _currentState and invalidate. OnPaint combines that
 * state with Enabled, IsSelected and IsDefault to pick a GarneroButtonState. PaintButton fetches
 * the style for GarneroButtonGroup and that state from Theme, then draws the parent's background,
 * the filled and optionally bordered outline, the text and finally the image. The theme check runs
 * both here at construction and again on each paint, focus gain and focus loss.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GALVOTRO
{
    public class GarneroButton : Button
    {
        /// <summary>
        /// Selection flag set from outside; OnPaint turns it into Hot or HotSelected painting
        /// whatever the mouse is doing.
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// Interaction state written by the mouse and focus handlers: Normal, Hot, Pressed or
        /// Defaulted. Disabled and HotSelected are never stored here; only OnPaint chooses them.
        /// </summary>
        private GarneroButtonState _currentState;

        public GarneroButton()
        {
            // Under the Windows theme no styles are set and no mouse handlers are attached, so the
            // control behaves as a stock Button.
            if (Theme.Current.DefaultTheme == DefaultTheme.Windows) return;

            // Opaque skips the usual background erase because PaintTransparentBackground paints
            // it. ResizeRedraw repaints on resize so the outline fits the new size, and double
            // buffering hides the layered drawing.
            SetStyle(ControlStyles.Opaque |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.CacheText |
                     ControlStyles.OptimizedDoubleBuffer, true);
            MouseLeave += ThemeButton_MouseLeave;
            MouseDown += ThemeButton_MouseDown;
            MouseUp += ThemeButton_MouseUp;
            MouseMove += ThemeButton_MouseMove;

            GarneroButtonGroup = GarneroButtonGroup.Primary;
            IsSelected = false;
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            // Invalidate makes a selection change show on the next paint, since OnPaint reads
            // IsSelected each time.
            set
            {
                _isSelected = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Theme.Current.DefaultTheme == DefaultTheme.Windows)
            {
                base.OnPaint(e);
                return;
            }

            PaintTransparentBackground(e.Graphics, ClientRectangle);

            var graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Checks run in priority order: disabled beats everything, then selection, then
            // default-button, then the recorded state. Example: an enabled, selected button under
            // the mouse paints HotSelected. Primary, Secondary and TitleBar define no HotSelected
            // style, so for them GetButtonStyle logs and returns a fallback style.
            var isDefaulted = _currentState == GarneroButtonState.Defaulted;
            var isHot = _currentState == GarneroButtonState.Hot;
            if (!Enabled)
            {
                PaintButton(e, graphics, GarneroButtonState.Disabled);
            }
            else if (IsSelected && (isDefaulted || isHot))
            {
                PaintButton(e, graphics, GarneroButtonState.HotSelected);
            }
            else if (IsSelected)
            {
                PaintButton(e, graphics, GarneroButtonState.Hot);
            }
            else if (IsDefault && _currentState == GarneroButtonState.Normal)
            {
                PaintButton(e, graphics, GarneroButtonState.Defaulted);
            }
            else
            {
                PaintButton(e, graphics, _currentState);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            if (Theme.Current.DefaultTheme == DefaultTheme.Windows)
            {
                base.OnGotFocus(e);
                return;
            }

            // Focus makes the button paint with the Defaulted style, or HotSelected if it is also
            // selected.
            _currentState = GarneroButtonState.Defaulted;

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (Theme.Current.DefaultTheme == DefaultTheme.Windows)
            {
                base.OnLostFocus(e);
                return;
            }

            // Resets to Normal even if the pointer is still over the button; the next MouseMove
            // sets Hot again.
            _currentState = GarneroButtonState.Normal;
            Invalidate();

            base.OnLostFocus(e);
        }

        /// <summary>
        /// First key into Theme's style table; together with the chosen state it selects colours,
        /// border and corner shape.
        /// </summary>
        public GarneroButtonGroup GarneroButtonGroup { get; set; }

        private void PaintTransparentBackground(Graphics g, Rectangle clipRect)
        {
            // Checking to see if a button has a parent and repaint the background.
            // If it does, use the color of the parent element as the color.
            if (Parent != null)
            {
                // Moves clipRect from client coordinates into the parent's coordinates, and the
                // transform shifts the parent's drawing back. Example: a button at (10,20) sized
                // 80x30 asks the parent to paint (10,20,80,30), and translating by (-10,-20) puts
                // those pixels at (0,0). The parent's pixels then show outside the rounded or
                // elliptic outline.
                clipRect.Offset(Location);
                var pevent = new PaintEventArgs(g, clipRect);
                var state = g.Save();
                try
                {
                    g.TranslateTransform(-Location.X, -Location.Y);
                    InvokePaintBackground(Parent, pevent);
                    InvokePaint(Parent, pevent);
                }
                finally
                {
                    // Restoring in finally keeps the transform from reaching the button's own
                    // drawing, even if the parent's paint throws.
                    g.Restore(state);
                    clipRect.Offset(-Location.X, -Location.Y);
                }
            }
            else
            {
                // With no parent, the area outside the outline gets the system control colour.
                g.FillRectangle(SystemBrushes.Control, clipRect);
            }
        }

        private void PaintButton(PaintEventArgs e, Graphics g, GarneroButtonState state)
        {
            var stateStyle = Theme.GetButtonStyle(GarneroButtonGroup, state);

            // if the fill color is transparent, go up to the parent control to try to find a valid fill (for use in the TitleBar, for example)
            var fillColor = stateStyle.FillColor;
            // The loop body is empty; its increment does the work. While the fill is transparent
            // it takes the next ancestor's BackColor and climbs. Example: a transparent Secondary
            // button in a panel with a transparent BackColor on a grey form reads the panel's
            // colour first, then the form's grey, and stops.
            for (var control = Parent; fillColor == Color.Transparent && control != null; fillColor = control.BackColor, control = control.Parent)
            {
            }
            // Still transparent means no ancestor had a solid colour, so the theme's Layer1BGC is
            // used.
            if (fillColor == Color.Transparent)
            {
                fillColor = Theme.Current.Layer1BGC;
            }

            // One path is both filled and stroked, so the border follows the same corners as the
            // fill.
            using (var path = GetGraphicsPath(ClientRectangle, stateStyle.CornerRadius))
            {
                using (var brush = new SolidBrush(fillColor))
                {
                    g.FillPath(brush, path);
                }
                if (stateStyle.BorderSize > 0)
                {
                    using (var pen = new Pen(stateStyle.BorderColor, stateStyle.BorderSize))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }

            // The resolved fill is passed as the text background so TextRenderer blends ClearType
            // edges against the colour actually under the text.
            PaintText(ClientRectangle, g, stateStyle.TextColor, fillColor);
            PaintImage(ClientRectangle, g, stateStyle.UseHotImage);
        }

        private void PaintText(Rectangle rect, Graphics g, Color textColor, Color backgroundColor)
        {
            var text = MiscHelper.GetDisplayText(Text);
            var textFormat = MiscHelper.GetTextFormat(TextAlign);

            TextRenderer.DrawText(g, text, Theme.Current.TextFont, rect, textColor, backgroundColor, textFormat);
        }

        private void PaintImage(Rectangle Rec, Graphics g, bool useHotImage)
        {
            try
            {
                if (Image == null)
                {
                    return;
                }
                var image = Image;
                // The hot image is the ImageList entry right after ImageIndex. If ImageList is
                // missing or that index doesn't exist, the exception is logged and no image is
                // drawn.
                if (useHotImage)
                    image = ImageList.Images[ImageIndex + 1];

                // Centred in the client rectangle whatever TextAlign says; integer division rounds
                // down. Example: a 100x30 rectangle and a 16x16 image give x=42, y=7.
                var x = (Rec.Width - image.Size.Width) / 2;
                var y = (Rec.Height - image.Size.Height) / 2;
                var rect = new Rectangle(x, y, image.Size.Width, image.Size.Height);
                g.DrawImage(image, rect);
            }
            catch (Exception e)
            {
                MIVITIX_Logging.Log.Error(e, "Failed to paint themed button image");
            }
        }

        /// <summary>
        /// A negative radius gives an ellipse inset by 1 px, zero a rectangle 1 px narrower and
        /// shorter so the right and bottom edges stay inside, and a positive value four corner arcs
        /// joined by CloseFigure. Each arc's bounding box is radius wide, so the visible corner
        /// radius is half of it: the default 4 gives 2 px corners.
        /// </summary>
        private static GraphicsPath GetGraphicsPath(RectangleF r, float radius)
        {
            var path = new GraphicsPath();
            path.StartFigure();
            if (radius < 0)
            {
                r = new RectangleF(r.Left + 1, r.Top + 1, r.Width - 2, r.Height - 2);
                path.AddEllipse(r);
            }
            else if (radius > 0)
            {
                path.AddArc(r.X, r.Y, radius, radius, 180, 90); // TL
                path.AddArc(r.Right - radius, r.Y, radius - 1, radius, 270, 90); // TR
                path.AddArc(r.Right - radius, r.Bottom - radius - 1, radius - 1, radius, 0, 90); // BR
                path.AddArc(r.X, r.Bottom - radius - 1, radius - 1, radius, 90, 90); // BL
            }
            else
            {
                r = new RectangleF(r.Left, r.Top, r.Width - 1, r.Height - 1);
                path.AddRectangle(r);
            }
            path.CloseFigure();

            return path;
        }

        private void ThemeButton_MouseDown(object sender, MouseEventArgs mevent)
        {
            _currentState = GarneroButtonState.Pressed;
            Invalidate();
        }

        /// <summary>
        /// Release returns to Normal, not Hot, even with the pointer still over the button; the
        /// next move makes it Hot.
        /// </summary>
        private void ThemeButton_MouseUp(object sender, MouseEventArgs mevent)
        {
            _currentState = GarneroButtonState.Normal;
            Invalidate();
        }

        private void ThemeButton_MouseMove(object sender, MouseEventArgs mevent)
        {
            // A move sets Hot, except while a button is held down: a press stays Pressed.
            if (_currentState != GarneroButtonState.Pressed)
                _currentState = GarneroButtonState.Hot;
            Invalidate();
        }

        /// <summary>
        /// Leaving clears Hot and also Pressed, so dragging off a pressed button drops its pressed
        /// look.
        /// </summary>
        private void ThemeButton_MouseLeave(object sender, EventArgs e)
        {
            _currentState = GarneroButtonState.Normal;
            Invalidate();
        }
    }

    /// <summary>
    /// Each group gets its own state-to-style set in Theme.
    /// </summary>
    public enum GarneroButtonGroup
    {
        Primary,
        Secondary,
        Sidebar,
        TitleBar,
        Embedded
    }

    /// <summary>
    /// Not every group defines every state: only Sidebar and Embedded have a HotSelected style.
    /// </summary>
    public enum GarneroButtonState
    {
        Normal,
        Hot,
        HotSelected,
        Pressed,
        Disabled,
        Defaulted
    }
}
