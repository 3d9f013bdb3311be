/*
 * A ListBox with a single-line border that, once its handle exists, takes the theme's field
 * background, main text colour and text font, logging any failure instead of throwing.
 */
using System;
using System.Windows.Forms;

namespace GALVOTRO
{
    public class GarneroListBoxSimple : ListBox
    {
        public GarneroListBoxSimple()
        {
            // Set in the constructor rather than the handler, so the border applies even if
            // reading the theme fails.
            BorderStyle = BorderStyle.FixedSingle;
            HandleCreated += GarneroListBoxSimple_HandleCreated;
        }

        private void GarneroListBoxSimple_HandleCreated(object sender, EventArgs e)
        {
            try
            {
                BackColor = Theme.Current.FieldBGC;
                ForeColor = Theme.Current.MainTC;
                Font = Theme.Current.TextFont;
            }
            catch (Exception exc)
            {
                MIVITIX_Logging.Log.Error(exc, "Error during GarneroListBoxSimple_HandleCreated");
            }
        }
    }
}
