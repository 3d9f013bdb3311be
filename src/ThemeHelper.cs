using System.Drawing;
using System.Windows.Forms;

namespace GALVOTRO
{
    public static class ThemeHelper
    {
        /// <summary>
        /// The BackColor of the nearest ancestor whose BackColor isn't transparent, else the
        /// fallback.
        /// </summary>
        public static Color GetAncestorBackColor(Control control, Color fallback)
        {
            for (var ancestor = control.Parent; ancestor != null; ancestor = ancestor.Parent)
            {
                if (ancestor.BackColor != Color.Transparent)
                {
                    return ancestor.BackColor;
                }
            }
            return fallback;
        }
    }
}
