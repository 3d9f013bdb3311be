/*
 * A GroupBox that, once its window handle exists, takes a transparent background and the current
 * theme's main text colour and text font; any failure is logged rather than thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALVOTRO
{
    public class GarneroGroupBox : GroupBox
    {
        public GarneroGroupBox()
        {
            HandleCreated += GarneroGroupBox_HandleCreated;
        }

        private void GarneroGroupBox_HandleCreated(object sender, EventArgs e)
        {
            try
            {
                // Transparent lets the parent's colour show around the frame and caption.
                BackColor = Color.Transparent;
                ForeColor = Theme.Current.MainTC;
                Font = Theme.Current.TextFont;
            }
            catch (Exception exc)
            {
                MIVITIX_Logging.Log.Error(exc, "Error during GarneroGroupBox_HandleCreated");
            }
        }
    }
}
