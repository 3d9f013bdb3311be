/*
 * Draws a label in theme colours and font. When enabled, it applies the embedded-label text colour
 * and text font, then paints normally. When disabled, it renders a scratch Label in the disabled
 * text colour onto a bitmap over an ancestor's back colour, then draws that bitmap instead.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GALVOTRO
{
    public class GarneroLabelEmbedded : Label
    {
        public GarneroLabelEmbedded()
        {
            // UserPaint makes the control run its own OnPaint.
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Enabled)
            {
                // BackColor must be fully transparent, which only works on top of an GarneroForm's rounded corners
                using (Label l = new Label())
                using (Bitmap image = new Bitmap(Width, Height))
                {
                    l.BackColor = ThemeHelper.GetAncestorBackColor(this, Theme.Current.Layer1BGC);
                    l.AutoSize = AutoSize;
                    l.Size = Size;
                    l.Text = Text;
                    l.TextAlign = TextAlign;
                    l.Font = Theme.Current.TextFont;
                    l.ForeColor = Theme.Current.DisabledTC;
                    l.DrawToBitmap(image, l.ClientRectangle);
                    e.Graphics.DrawImage(image, Point.Empty);
                }
                // Skips base painting so nothing is drawn over the bitmap.
                return;
            }
            // Reapplied on every paint, so theme changes take effect on the next repaint.
            ForeColor = Theme.Current.EmbeddedLabelTC;
            Font = Theme.Current.TextFont;
            base.OnPaint(e);
        }
    }
}
