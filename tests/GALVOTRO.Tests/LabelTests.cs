/*
 * Checks that plain, link and embedded labels, group boxes and list boxes take the theme's colours
 * and fonts. Also checks that a disabled label draws disabled text over the colour of its nearest
 * non-transparent ancestor.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALVOTRO.Tests
{
    public class LabelTests
    {
        [Fact]
        public void LabelsTakeTheThemesColoursAndFont()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red, Color.Blue);
            var label = new GarneroLabel { Text = "Label" };
            var link = new GarneroLinkLabel { Text = "Link", Top = 30 };
            var embedded = new GarneroLabelEmbedded { Text = "Embedded", Top = 60 };
            using (TestHelpers.Host(label, link, embedded))
            {
                Assert.Equal(Theme.Current.LabelTC, label.ForeColor);
                Assert.Same(Theme.Current.TextFont, label.Font);
                // Link colours come from the first and second brand colours given to Initialize.
                Assert.Equal(Color.Red, link.LinkColor);
                Assert.Equal(Color.Blue, link.VisitedLinkColor);
                // The embedded label is drawn once before its colour is read.
                TestHelpers.Draw(embedded).Dispose();
                Assert.Equal(Theme.Current.EmbeddedLabelTC, embedded.ForeColor);
            }
        }

        [Fact]
        public void ADisabledLabelDrawsDisabledTextOnTheNearestOpaqueAncestorsColour()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            foreach (var label in new Label[] { new GarneroLabel(), new GarneroLinkLabel(), new GarneroLabelEmbedded() })
            {
                label.Text = "WWWW";
                label.Size = new Size(80, 20);
                label.Enabled = false;
                // The transparent panel between label and green panel makes the search go past the
                // direct parent to the first opaque ancestor.
                var clear = new Panel { BackColor = Color.Transparent, Size = new Size(100, 40) };
                clear.Controls.Add(label);
                var green = new Panel { BackColor = Color.Green, Size = new Size(120, 60) };
                green.Controls.Add(clear);
                using (TestHelpers.Host(green))
                using (var bitmap = TestHelpers.Draw(label))
                {
                    // Pixels are listed column by column, so index 0 is (0,0), a corner that the
                    // text "WWWW" leaves as background.
                    var pixels = Enumerable.Range(0, 80).SelectMany(x => Enumerable.Range(0, 20).Select(y => bitmap.GetPixel(x, y).ToArgb())).ToList();
                    Assert.Equal(Color.Green.ToArgb(), pixels[0]);
                    Assert.Contains(Theme.Current.DisabledTC.ToArgb(), pixels);
                }
            }
        }

        [Fact]
        public void GroupAndListBoxesTakeTheThemeOnceTheirHandleExists()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var groupBox = new GarneroGroupBox();
            var listBox = new GarneroListBoxSimple { Top = 120 };
            using (TestHelpers.Host(groupBox, listBox))
            {
                // These values are asserted only after the host has created the handles.
                Assert.Equal(Theme.Current.MainTC, groupBox.ForeColor);
                Assert.Same(Theme.Current.TextFont, groupBox.Font);
                Assert.Equal(Theme.Current.FieldBGC, listBox.BackColor);
                Assert.Equal(Theme.Current.MainTC, listBox.ForeColor);
            }
        }
    }
}
