/*
 * Builds a 46×400 sidebar and checks where added buttons land. Top buttons stack downward from y
 * 0, and bottom buttons stack upward from the bottom edge. A custom button's hot image and click
 * handler are also checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GALVOTRO.Tests
{
    public class SidebarTests
    {
        [Fact]
        public void ButtonsStackFromTheTopAndTheBottomAndReachTheirHandlers()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var sidebar = new GarneroSidebar { Size = new Size(46, 400) };
            var home = sidebar.AddButtonToTop(GarneroSidebarCommonButton.Home);
            var clicks = 0;
            var normal = new Bitmap(24, 24).Filled(Color.Yellow);
            var hot = new Bitmap(24, 24).Filled(Color.Cyan);
            var custom = sidebar.AddButtonToTop(new GarneroSidebarButtonParams("Custom", (s, e) => clicks++, normal, hot));
            var help = sidebar.AddButtonToBottom(GarneroSidebarCommonButton.Help);
            var about = sidebar.AddButtonToBottom(GarneroSidebarCommonButton.About);

            Assert.Equal(new Rectangle(0, 0, 46, 46), home.Bounds);
            Assert.Equal("Home", home.Name);
            Assert.Equal(GarneroButtonGroup.Sidebar, home.GarneroButtonGroup);
            // The second top button is at y 52: one 46 px button plus a 6 px gap.
            Assert.Equal(new Point(0, 52), custom.Location);
            // The first bottom button is at y 400 − 46 = 354, and the next goes up to 354 − 46 − 6
            // = 302.
            Assert.Equal(new Point(0, 354), help.Location);
            Assert.Equal(new Point(0, 302), about.Location);
            // The hot image is stored at the index just after the normal one.
            Assert.Equal(Color.Cyan.ToArgb(), ((Bitmap)custom.ImageList.Images[custom.ImageIndex + 1]).GetPixel(12, 12).ToArgb());

            Clicker.ClickOn(custom);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void AnUnknownStandardButtonThrows()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var sidebar = new GarneroSidebar();
            // The value 99 matches no defined standard button.
            Assert.Throws<NotImplementedException>(() => sidebar.AddButtonToTop((GarneroSidebarCommonButton)99));
        }
    }
}
