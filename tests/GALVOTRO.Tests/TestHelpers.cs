using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALVOTRO.Tests
{
    /// <summary>
    /// Clicks a control as a user's click does, without the control having to be on screen.
    /// </summary>
    internal class Clicker : Control
    {
        public static void ClickOn(Control control)
        {
            new Clicker().InvokeOnClick(control, EventArgs.Empty);
        }
    }

    internal static class TestHelpers
    {
        /// <summary>
        /// A plain form on screen holding the controls, so their handles exist.
        /// </summary>
        public static Form Host(params Control[] controls)
        {
            var form = new Form { ClientSize = new Size(400, 300) };
            form.Controls.AddRange(controls);
            form.Show();
            return form;
        }

        public static Bitmap Draw(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }
    }
}

namespace GALVOTRO.Tests
{
    internal static class BitmapExtensions
    {
        public static Bitmap Filled(this Bitmap bitmap, Color color)
        {
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }
    }
}
