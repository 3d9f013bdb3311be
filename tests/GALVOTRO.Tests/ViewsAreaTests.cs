/*
 * Checks that GarneroViewsArea shows one view at a time, filling its client area and hiding the
 * view shown before it.
 */
using System.Windows.Forms;
using Xunit;

namespace GALVOTRO.Tests
{
    public class ViewsAreaTests
    {
        private class View : UserControl, IGarneroView
        {
        }

        [Fact]
        public void ShowFillsTheAreaWithTheViewAndHidesTheOneBefore()
        {
            var area = new GarneroViewsArea();
            var first = new View();
            var second = new View();
            // The area is hosted on a visible form, since Visible reads true only when every
            // parent is shown.
            using (TestHelpers.Host(area))
            {
                area.Show(first);
                Assert.True(first.Visible);
                Assert.Equal(DockStyle.Fill, first.Dock);
                Assert.Equal(area.ClientSize, first.Size);

                area.Show(second);
                Assert.False(first.Visible);
                Assert.True(second.Visible);
                // The newest view goes to child index 0, the front of the z-order.
                Assert.Equal(0, area.Controls.GetChildIndex(second));

                area.HideView();
                Assert.False(second.Visible);
            }
        }
    }
}
