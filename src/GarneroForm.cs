using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALVOTRO
{
    /// <summary>
    /// Borderless themed dialog with a GarneroTitleBar across its top showing its Text; the
    /// controls of a derived form start below the bar.
    /// </summary>
    public class GarneroForm : Form
    {
        public GarneroForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Theme.Current.FormBGC;
            Sizable = true;
        }

        /// <summary>
        /// Whether dragging the form's edges resizes it.
        /// </summary>
        public bool Sizable { get; set; }

        /// <summary>
        /// Shows the icon in the picture box at the box's size.
        /// </summary>
        protected static void SetPictureBoxIcon(PictureBox pictureBox, Icon icon)
        {
            pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            using (var sizedIcon = new Icon(icon, pictureBox.Size))
                pictureBox.Image = sizedIcon.ToBitmap();
        }

        /// <summary>
        /// The title bar is made here rather than in the constructor, so it sees the
        /// MinimizeBox and MaximizeBox that the derived form has set by now.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Controls.Add(new GarneroTitleBar(this) { Dock = DockStyle.Top });
            base.OnLoad(e);
        }

        protected override void WndProc(ref Message message)
        {
            base.WndProc(ref message);
            // NCHITTEST on an edge strip answers the resize code of that edge or corner.
            if (Sizable && message.Msg == WM_NCHITTEST && WindowState != FormWindowState.Maximized)
            {
                Point cursor = PointToClient(Cursor.Position);
                bool left = cursor.X < _gripperSize, right = cursor.X >= ClientSize.Width - _gripperSize;
                bool top = cursor.Y < _gripperSize, bottom = cursor.Y >= ClientSize.Height - _gripperSize;
                int hit = top ? (left ? HTTOPLEFT : right ? HTTOPRIGHT : HTTOP)
                        : bottom ? (left ? HTBOTTOMLEFT : right ? HTBOTTOMRIGHT : HTBOTTOM)
                        : left ? HTLEFT : right ? HTRIGHT : 0;
                if (hit != 0)
                {
                    message.Result = new IntPtr(hit);
                }
            }
        }

        private const int WM_NCHITTEST = 0x84;
        private const int HTLEFT = 10, HTRIGHT = 11, HTTOP = 12, HTTOPLEFT = 13, HTTOPRIGHT = 14, HTBOTTOM = 15, HTBOTTOMLEFT = 16, HTBOTTOMRIGHT = 17;
        private const int _gripperSize = 6;
    }
}
