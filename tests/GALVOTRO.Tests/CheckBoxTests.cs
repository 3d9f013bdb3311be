/*
 * Checks that a checked box draws its check in the brand colour, or in the disabled text colour
 * when disabled. Also checks that its preferred size is 17px high and ignores mnemonic ampersands.
 */
using System.Drawing;
using Xunit;

namespace GALVOTRO.Tests
{
    public class CheckBoxTests
    {
        [Fact]
        public void ItsCheckTakesTheBrandColourOrTheDisabledColour()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var checkBox = new GarneroCheckBox { Text = "Remember", Checked = true, Size = new Size(120, 17) };
            using (TestHelpers.Host(checkBox))
            {
                using (var bitmap = TestHelpers.Draw(checkBox))
                {
                    // Pixel (7,7) lies inside the check mark of the 17px-high box.
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(7, 7).ToArgb());
                }
                checkBox.Enabled = false;
                using (var bitmap = TestHelpers.Draw(checkBox))
                {
                    Assert.Equal(Theme.Current.DisabledTC.ToArgb(), bitmap.GetPixel(7, 7).ToArgb());
                }
            }
        }

        [Fact]
        public void ItsPreferredSizeFitsTheBoxAndTheTextShown()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var plain = new GarneroCheckBox { Text = "Remember" }.GetPreferredSize(Size.Empty);
            var mnemonic = new GarneroCheckBox { Text = "&Remember" }.GetPreferredSize(Size.Empty);
            Assert.Equal(17, plain.Height);
            Assert.True(plain.Width > 20);
            // "&Remember" is measured as "Remember", so the ampersand adds no width.
            Assert.Equal(plain, mnemonic);
        }
    }
}
