using System;
using System.Windows.Forms;

namespace GALVOTRO
{
    /// <summary>
    /// The inner box of GarneroComboBox, themed like GarneroListBoxSimple once its handle exists.
    /// DrawBorder false makes it flat, with no border of its own, so it sits on the field strip
    /// around it.
    /// </summary>
    public class GarneroComboBoxSimple : ComboBox
    {
        public GarneroComboBoxSimple()
        {
            HandleCreated += GarneroComboBoxSimple_HandleCreated;
        }

        public bool DrawBorder
        {
            get { return FlatStyle != FlatStyle.Flat; }
            set { FlatStyle = value ? FlatStyle.Standard : FlatStyle.Flat; }
        }

        private void GarneroComboBoxSimple_HandleCreated(object sender, EventArgs e)
        {
            try
            {
                BackColor = Theme.Current.FieldBGC;
                ForeColor = Theme.Current.MainTC;
                Font = Theme.Current.ComboBoxFont;
            }
            catch (Exception exc)
            {
                MIVITIX_Logging.Log.Error(exc, "Error during GarneroComboBoxSimple_HandleCreated");
            }
        }
    }
}
