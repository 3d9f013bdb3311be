/*
 * Tests the custom title bar: its buttons change and close the form, it draws the title, dragging
 * moves the form and a double-click maximizes it. DraggedTitleBar calls the bar's protected mouse
 * handlers directly, after setting the real cursor position. BrightPixels renders the bar to a
 * bitmap and counts near-white pixels.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALVOTRO.Tests
{
    public class TitleBarTests
    {
        private class DraggedTitleBar : GarneroTitleBar
        {
            public DraggedTitleBar(Form form) : base(form)
            {
            }

            public void Drag(Point from, Point to)
            {
                Cursor.Position = from;
                // The event arguments carry position 0,0, so any movement must come from
                // Cursor.Position read by the bar.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Cursor.Position = to;
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
            }

            public void DoubleClickBar()
            {
                OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            }
        }

        private static int BrightPixels(Control control)
        {
            using (var bitmap = TestHelpers.Draw(control))
            {
                // Only the leftmost 100 columns are scanned at every height, so the control must
                // be at least 100 px wide.
                return Enumerable.Range(0, 100).Sum(x => Enumerable.Range(0, control.Height).Count(y => bitmap.GetPixel(x, y).GetBrightness() > 0.8f));
            }
        }

        [Fact]
        public void ItsButtonsMinimizeMaximizeRestoreAndCloseTheForm()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            using (var form = new GarneroMainForm())
            {
                var bar = form.TitleBar;
                var maxRestore = (GarneroButton)bar.Controls["maxRestoreButton"];
                // Image 2 is shown while the form is Normal and image 3 while it is Maximized, as
                // the clicks below confirm.
                Assert.Equal(2, maxRestore.ImageIndex);

                Clicker.ClickOn(maxRestore);
                Assert.Equal(FormWindowState.Maximized, form.WindowState);
                Assert.Equal(3, maxRestore.ImageIndex);

                Clicker.ClickOn(maxRestore);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Assert.Equal(2, maxRestore.ImageIndex);

                Clicker.ClickOn(bar.Controls["minimizeButton"]);
                Assert.Equal(FormWindowState.Minimized, form.WindowState);

                var closed = false;
                form.FormClosed += (s, e) => closed = true;
                // The form is restored and shown so that the close button has a live window to
                // close.
                form.WindowState = FormWindowState.Normal;
                form.Show();
                ((Button)bar.Controls["closeButton"]).PerformClick();
                // Pending window messages are run so the close finishes and raises FormClosed
                // before the check.
                Application.DoEvents();
                Assert.True(closed);
            }
        }

        [Fact]
        public void ItShowsTheFormsTitle()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            using (var form = new GarneroMainForm { Text = "" })
            {
                form.Show();
                // An empty title draws no pixel brighter than 0.8.
                Assert.Equal(0, BrightPixels(form.TitleBar));
                form.Text = "Title";
                Assert.True(BrightPixels(form.TitleBar) > 0);
            }
        }

        [Fact]
        public void DraggingMovesTheFormAndADoubleClickMaximizesIt()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100) })
            {
                var bar = new DraggedTitleBar(form);
                bar.Drag(new Point(300, 300), new Point(340, 320));
                // The cursor moved by (40, 20), so the form moves from (100, 100) to (140, 120).
                Assert.Equal(new Point(140, 120), form.Location);

                bar.DoubleClickBar();
                Assert.Equal(FormWindowState.Maximized, form.WindowState);
            }
        }

        [Fact]
        public void AFormWithoutMinimizeAndMaximizeBoxesGetsOnlyTheCloseButton()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            using (var form = new Form { MinimizeBox = false, MaximizeBox = false })
            {
                var bar = new GarneroTitleBar(form);
                // With both boxes turned off, only the close button is created.
                Assert.Equal(new[] { "closeButton" }, bar.Controls.Cast<Control>().Select(c => c.Name));
                // The test fails if refreshing the icon throws when no maximize button exists.
                bar.RefreshMaxRestoreIcon();
            }
        }
    }
}
