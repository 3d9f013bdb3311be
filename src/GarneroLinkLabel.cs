/*
 * A LinkLabel that applies the theme's label colour, text font and brand-based link colours when
 * its handle is created, and draws its disabled look through an off-screen Label in DisabledTC.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALVOTRO
{
    public class GarneroLinkLabel : LinkLabel
    {
        /// <summary>
        /// Same handling as GarneroLabel, with link colours taken from the brand colours.
        /// </summary>
        public GarneroLinkLabel()
        {
            SetStyle(ControlStyles.UserPaint, true);
            HandleCreated += GarneroLinkLabel_HandleCreated;
        }

        private void GarneroLinkLabel_HandleCreated(object sender, EventArgs e)
        {
            try
            {
                BackColor = Color.Transparent;
                ForeColor = Theme.Current.LabelTC;

                // Normal and active links use BrandColor1 and visited links use BrandColor2. In
                // the Light and Dark themes BrandColor2 equals BrandColor1 unless Theme.Initialize
                // was given a second colour.
                LinkColor = Theme.Current.BrandColor1;
                ActiveLinkColor = Theme.Current.BrandColor1;
                VisitedLinkColor = Theme.Current.BrandColor2;

                Font = Theme.Current.TextFont;
            }
            catch (Exception exc)
            {
                MIVITIX_Logging.Log.Error(exc, "Error during GarneroLinkLabel_HandleCreated");
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Enabled)
            {
                using (var lbl = new Label())
                using (var bmp = new Bitmap(Width, Height))
                {
                    // The copy's background comes from ThemeHelper walking this control's
                    // ancestors, with Layer1BGC as the fallback.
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
