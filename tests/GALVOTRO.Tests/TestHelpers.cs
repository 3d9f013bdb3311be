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

    internal delegate void WndProcHandler(ref Message message);

    internal static class TestHelpers
    {
        /// <summary>
        /// What the window procedure answers WM_NCHITTEST with the cursor at a client point.
        /// </summary>
        public static int HitTest(Control control, Point client, WndProcHandler wndProc)
        {
            Cursor.Position = control.PointToScreen(client);
            var message = Message.Create(control.Handle, 0x84, IntPtr.Zero, IntPtr.Zero);
            wndProc(ref message);
            return (int)message.Result;
        }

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
