/*
 * Paints buttons on a coloured panel and reads the centre pixel. This checks that the fill follows
 * the button's group and state, that a transparent fill shows the parent's colour, and that under
 * the Windows theme the brand colour is not used.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GALVOTRO.Tests
{
    public class ButtonTests
    {
        /// <summary>
        /// The 60x30 button makes (30,15) its centre. The parent's colour shows through wherever
        /// the button paints no fill of its own.
        /// </summary>
        private static Color CentreOf(GarneroButton button, Color parentColor)
        {
            var panel = new Panel { BackColor = parentColor, Size = new Size(100, 50) };
            button.Size = new Size(60, 30);
            button.TabStop = false;         // Unfocused: focus would paint the Defaulted state
            panel.Controls.Add(button);
            using (var host = TestHelpers.Host(panel))
            using (var bitmap = TestHelpers.Draw(button))
            {
                return bitmap.GetPixel(30, 15);
            }
        }

        [Fact]
        public void PaintsFromItsGroupsStyleForItsState()
        {
            // Red is the brand colour for a normal button and blue for a selected one. Green is
            // used for the parent so that it differs from both.
            Theme.Initialize(DefaultTheme.Dark, Color.Red, Color.Blue);
            Assert.Equal(Color.Red.ToArgb(), CentreOf(new GarneroButton(), Color.Green).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), CentreOf(new GarneroButton { IsSelected = true }, Color.Green).ToArgb());
            // A disabled button fills with the theme's disabled colour instead of a brand colour.
            Assert.Equal(Theme.Current.DisabledBGC.ToArgb(), CentreOf(new GarneroButton { Enabled = false }, Color.Green).ToArgb());
        }

        [Fact]
        public void ATransparentFillTakesItsParentsColour()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red, Color.Blue);
            // The Secondary group has a transparent fill, so the centre shows the green panel
            // behind it.
            var button = new GarneroButton { GarneroButtonGroup = GarneroButtonGroup.Secondary };
            Assert.Equal(Color.Green.ToArgb(), CentreOf(button, Color.Green).ToArgb());
        }

        [Fact]
        public void TheHotStyleOfASidebarButtonShowsItsHotImage()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red, Color.Blue);
            var images = new ImageList { ImageSize = new Size(16, 16) };
            // Index 0 is yellow and index 1 cyan. A selected sidebar button shows cyan, the image
            // after the one at its ImageIndex.
            images.Images.Add(new Bitmap(16, 16).Filled(Color.Yellow));
            images.Images.Add(new Bitmap(16, 16).Filled(Color.Cyan));
            var button = new GarneroButton { GarneroButtonGroup = GarneroButtonGroup.Sidebar, ImageList = images, ImageIndex = 0 };
            Assert.Equal(Color.Yellow.ToArgb(), CentreOf(button, Color.Green).ToArgb());
            button.IsSelected = true;
            Assert.Equal(Color.Cyan.ToArgb(), CentreOf(button, Color.Green).ToArgb());
        }

        [Fact]
        public void UnderTheWindowsThemeItIsAStockButton()
        {
            Theme.Initialize(DefaultTheme.Windows, Color.Red);
            // Only checks that the brand colour is absent, since the stock button's own colours
            // depend on the system.
            Assert.NotEqual(Theme.Current.BrandColor1.ToArgb(), CentreOf(new GarneroButton(), Color.Green).ToArgb());
        }
    }
}
