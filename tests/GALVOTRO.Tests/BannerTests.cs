/*
 * Checks that a banner shown from its parameters on a main form is visible over the views area,
 * with an icon, its text and its link range, and that its close button hides it. Also checks that
 * a level outside the defined ones throws.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALVOTRO.Tests
{
    public class BannerTests
    {
        [Fact]
        public void ShownFromParamsItOverlaysTheViewsAreaUntilClosed()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            using (var form = new GarneroMainForm())
            {
                form.Show();
                form.ViewsArea.Show(new View());
                // In "Disk almost full. Details" the word "Details" starts at index 18 and is 7
                // characters long, so the link covers just that word.
                form.Banner.Show(new GarneroBannerParams(GarneroBannerLevel.Warning, "Disk almost full. Details", new LinkArea(18, 7)));

                Assert.True(form.Banner.Visible);
                Assert.NotNull(form.Banner.Controls.OfType<PictureBox>().Single().Image);
                Assert.Equal("Disk almost full. Details", form.Banner.BannerText.Text);
                Assert.Equal(new LinkArea(18, 7), form.Banner.BannerText.LinkArea);
                // The banner, not the view under it, is the child found at a point inside its
                // area.
                Assert.Same(form.Banner, form.GetChildAtPoint(form.Banner.Location + new Size(10, 10)));

                ((Button)form.Banner.Controls["closeButton"]).PerformClick();
                Assert.False(form.Banner.Visible);
            }
        }

        [Fact]
        public void OnlyTheThreeLevelsAreAccepted()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var banner = new GarneroBanner();
            // 99 is not one of the named levels, and Show rejects it with NotImplementedException.
            Assert.Throws<NotImplementedException>(() => banner.Show(new GarneroBannerParams((GarneroBannerLevel)99, "Text")));
        }

        private class View : UserControl, IGarneroView
        {
        }
    }
}
