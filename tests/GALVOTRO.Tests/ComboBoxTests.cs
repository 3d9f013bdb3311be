/*
 * Drives a labelled combo box through its inner GarneroComboBoxSimple. It checks label text,
 * forwarded properties, selection in both directions, embedded buttons added, replaced and
 * removed, and the error icon narrowing the inner box.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALVOTRO.Tests
{
    public class ComboBoxTests
    {
        /// <summary>
        /// Exactly one inner box must exist, or Single throws.
        /// </summary>
        private static GarneroComboBoxSimple Inner(GarneroComboBox comboBox)
        {
            return comboBox.Controls.OfType<GarneroComboBoxSimple>().Single();
        }

        [Fact]
        public void ItSelectsItemsAndRaisesItsEventsAndEmbeddedButtons()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var comboBox = new GarneroComboBox { Label = "Colour", Width = 300, MaxDropDownItems = 5 };
            comboBox.Items.AddRange(new object[] { "Red", "Green", "Blue" });
            var selections = 0;
            comboBox.SelectedIndexChanged += (s, e) => selections++;
            using (TestHelpers.Host(comboBox))
            {
                // The label is shown in upper case.
                Assert.Equal("COLOUR", comboBox.Controls.OfType<GarneroLabelEmbedded>().Single().Text);
                Assert.Equal(5, Inner(comboBox).MaxDropDownItems);
                Assert.False(Inner(comboBox).DrawBorder);

                comboBox.SelectedItem = "Green";
                Assert.Equal("Green", comboBox.Text);
                // Setting SelectedItem raises SelectedIndexChanged once on the outer combo box.
                Assert.Equal(1, selections);
                comboBox.Text = "Blue";
                // Setting Text selects the item with that text.
                Assert.Equal("Blue", comboBox.SelectedItem);

                var definition = new GarneroButtonDefinition();
                var presses = 0;
                definition.Click += (s, e) => presses++;
                comboBox.AddButton(definition);
                comboBox.AddButton(definition);     // adding it again replaces its button
                var button = comboBox.Controls.OfType<GarneroButton>().Single();
                // The embedded button carries two images.
                Assert.Equal(2, button.ImageList.Images.Count);
                // The button sits between the inner box's right edge and the combo box's right
                // edge.
                Assert.InRange(button.Left, Inner(comboBox).Right, comboBox.Width);
                button.PerformClick();
                Assert.Equal(1, presses);

                comboBox.RemoveButton(definition);
                Assert.Empty(comboBox.Controls.OfType<GarneroButton>());
            }
        }

        [Fact]
        public void AnErrorOrWarningIconNarrowsTheBoxUntilCleared()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var comboBox = new GarneroComboBox { Width = 300 };
            using (TestHelpers.Host(comboBox))
            {
                // The icon exists before any error, hidden until needed.
                var icon = comboBox.Controls.OfType<PictureBox>().Single();
                var width = Inner(comboBox).Width;

                comboBox.SetError("Pick one");
                Assert.True(icon.Visible);
                Assert.True(Inner(comboBox).Right <= icon.Left);

                comboBox.ClearError();
                Assert.False(icon.Visible);
                // Clearing gives the inner box back its full width.
                Assert.Equal(width, Inner(comboBox).Width);
            }
        }
    }
}
