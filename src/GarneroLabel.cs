/*
 * A Label that takes the theme's label text colour and text font when its handle is created. While
 * disabled it paints itself from an off-screen copy, so disabled text uses the theme's DisabledTC
 * instead of the system's disabled rendering.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALVOTRO
{
    public class GarneroLabel : Label
    {
        public GarneroLabel()
        {
            // UserPaint routes painting through OnPaint below, where the disabled path is handled.
            SetStyle(ControlStyles.UserPaint, true);
            HandleCreated += GarneroLabel_HandleCreated;
        }

        private void GarneroLabel_HandleCreated(object sender, EventArgs e)
        {
            try
            {
                BackColor = Color.Transparent;
                ForeColor = Theme.Current.LabelTC;
                Font = Theme.Current.TextFont;
            }
            catch (Exception exc)
            {
                MIVITIX_Logging.Log.Error(exc, "Error during GarneroLabel_HandleCreated");
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Enabled)
            {
                // A temporary enabled Label copies this one's size, text, alignment and font and
                // is rendered into a bitmap of this control's size, then drawn at the top-left.
                // Both objects are disposed straight after.
                using (var lbl = new Label())
                using (var bmp = new Bitmap(Width, Height))
                {
                    // The copy's background is a colour ThemeHelper derives from this control's
                    // ancestors, with Layer1BGC passed as the fallback.
                    lbl.BackColor = ThemeHelper.GetAncestorBackColor(this, Theme.Current.Layer1BGC);
                    lbl.AutoSize = AutoSize;
                    lbl.Size = Size;
                    lbl.Text = Text;
                    lbl.TextAlign = TextAlign;
                    lbl.Font = Font;
                    lbl.ForeColor = Theme.Current.DisabledTC;
                    lbl.DrawToBitmap(bmp, lbl.ClientRectangle);
                    e.Graphics.DrawImage(bmp, Point.Empty);
                }
            }
            else
            {
                base.OnPaint(e);
            }
        }
    }
}
