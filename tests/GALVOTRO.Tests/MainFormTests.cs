/*
 * Checks the main form's layout after Load, the resize codes its edges return to hit tests, and
 * the painting of its top border and maximized margins. A subclass exposes the protected WndProc
 * and OnPaintBackground for these checks.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GALVOTRO.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Win32 hit-test results for the left edge, top-left corner and bottom-right corner.
        /// </summary>
        private const int HTLEFT = 10, HTTOPLEFT = 13, HTBOTTOMRIGHT = 17;

        private class TestMainForm : GarneroMainForm
        {
            public int HitTest(Point client)
            {
                // WndProc is protected, so only a subclass can pass it to the helper.
                return TestHelpers.HitTest(this, client, WndProc);
            }

            public Bitmap PaintBackground()
            {
                var bitmap = new Bitmap(Width, Height);
                using (var g = Graphics.FromImage(bitmap))
                {
                    // Paints the background alone into a bitmap the size of the whole form.
                    OnPaintBackground(new PaintEventArgs(g, new Rectangle(Point.Empty, Size)));
                }
                return bitmap;
            }
        }

        [Fact]
        public void OnLoadItLaysOutItsPartsInsideTheBorders()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            using (var form = new GarneroMainForm())
            {
                form.Show();
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                // The sidebar starts right under the title bar.
                Assert.Equal(form.TitleBar.Bottom, form.Sidebar.Top);
                Assert.Equal(46, form.Sidebar.Width);
                // The gap under the sidebar equals its left offset, so the border margin is the
                // same on both sides.
                Assert.Equal(form.ClientSize.Height - form.Sidebar.Left, form.Sidebar.Bottom);
                // The views area begins one margin to the right of the sidebar, level with its
                // top.
                Assert.Equal(new Point(form.Sidebar.Right + form.Sidebar.Left, form.Sidebar.Top), form.ViewsArea.Location);
                Assert.Equal(form.ClientSize.Width - form.TitleBar.Left, form.ViewsArea.Right);
                // The banner lies over the top of the views area at the same width, hidden until
                // shown.
                Assert.Equal(form.ViewsArea.Location, form.Banner.Location);
                Assert.Equal(form.ViewsArea.Width, form.Banner.Width);
                Assert.False(form.Banner.Visible);
                // The maximum size is already capped to the screen's working area when the form is
                // shown.
                Assert.Equal(Screen.FromControl(form).WorkingArea.Size, form.MaximumSize);
            }
        }

        [Fact]
        public void ItsEdgesAreResizeGrippersUnlessMaximized()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            using (var form = new TestMainForm())
            {
                form.Show();
                Assert.Equal(HTLEFT, form.HitTest(new Point(2, form.ClientSize.Height / 2)));
                Assert.Equal(HTTOPLEFT, form.HitTest(new Point(2, 2)));
                Assert.Equal(HTBOTTOMRIGHT, form.HitTest(new Point(form.ClientSize.Width - 2, form.ClientSize.Height - 2)));
                // The centre answers something below HTLEFT, i.e. no resize code.
                Assert.InRange(form.HitTest(new Point(form.ClientSize.Width / 2, form.ClientSize.Height / 2)), 0, HTLEFT - 1);
            }
            using (var form = new TestMainForm { WindowState = FormWindowState.Maximized })
            {
                // A maximized form has no resize edges.
                Assert.InRange(form.HitTest(new Point(2, form.ClientSize.Height / 2)), 0, HTLEFT - 1);
            }
        }

        [Fact]
        public void ItPaintsTheTopBorderAndWhenMaximizedItsMargins()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            using (var form = new TestMainForm())
            {
                var right = new Point(form.Width - 1, form.Height / 2);
                using (var bitmap = form.PaintBackground())
                {
                    // The top row is painted in the brand colour as a border.
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(form.Width / 2, 0).ToArgb());
                    Assert.Equal(form.BackColor.ToArgb(), bitmap.GetPixel(right.X, right.Y).ToArgb());
                }
                form.WindowState = FormWindowState.Maximized;
                using (var bitmap = form.PaintBackground())
                {
                    // When maximized, the right and bottom margins take Layer1BGC instead of the
                    // form's back colour.
                    Assert.Equal(Theme.Current.Layer1BGC.ToArgb(), bitmap.GetPixel(right.X, right.Y).ToArgb());
                    Assert.Equal(Theme.Current.Layer1BGC.ToArgb(), bitmap.GetPixel(form.Width / 2, form.Height - 1).ToArgb());
                }
            }
        }
    }
}
