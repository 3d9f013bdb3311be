/*
 * Checks the brand colours and per-group, per-state button styles that Theme.Initialize rebuilds
 * and GetButtonStyle returns. Theme is global state, so the attribute below runs every test in the
 * assembly one at a time.
 */
using System.Drawing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALVOTRO.Tests
{
    public class ThemeTests
    {
        [Fact]
        public void InitializeSetsCurrentAndRebuildsTheButtonStyles()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red, Color.Blue);
            Assert.Equal(DefaultTheme.Dark, Theme.Current.DefaultTheme);
            // Brand colour 1 fills Normal primary buttons, and brand colour 2 fills Hot ones.
            Assert.Equal(Color.Red, Theme.GetButtonStyle(GarneroButtonGroup.Primary, GarneroButtonState.Normal).FillColor);
            Assert.Equal(Color.Blue, Theme.GetButtonStyle(GarneroButtonGroup.Primary, GarneroButtonState.Hot).FillColor);

            // A missing second brand colour falls back to the first.
            Theme.Initialize(DefaultTheme.Light, Color.Green);
            Assert.Equal(DefaultTheme.Light, Theme.Current.DefaultTheme);
            Assert.Equal(Color.Green, Theme.GetButtonStyle(GarneroButtonGroup.Primary, GarneroButtonState.Hot).FillColor);
        }

        [Fact]
        public void AStateAGroupLacksFallsBackToTheDefaultStyle()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red, Color.Blue);
            // Primary defines no HotSelected style, so the default style comes back, with a red
            // fill and corner radius 4.
            var style = Theme.GetButtonStyle(GarneroButtonGroup.Primary, GarneroButtonState.HotSelected);
            Assert.Equal(Color.Red, style.FillColor);
            Assert.Equal(4, style.CornerRadius);
            // A sidebar button in the same state instead gets a white border.
            Assert.Equal(Color.White, Theme.GetButtonStyle(GarneroButtonGroup.Sidebar, GarneroButtonState.HotSelected).BorderColor);
        }

        [Fact]
        public void TheWindowsThemeKeepsItsOwnBrandColours()
        {
            Theme.Initialize(DefaultTheme.Windows, Color.Red);
            // The Windows theme ignores the given red and keeps HotPink as its first brand colour.
            Assert.Equal(Color.HotPink, Theme.Current.BrandColor1);
            Assert.Equal(Color.HotPink, Theme.GetButtonStyle(GarneroButtonGroup.Primary, GarneroButtonState.Normal).FillColor);
        }

        [Fact]
        public void DarkSecondaryButtonsTakeOnlyAnExplicitSecondBrandColour()
        {
            Theme.Initialize(DefaultTheme.Dark, Color.Red);
            var style = Theme.GetButtonStyle(GarneroButtonGroup.Secondary, GarneroButtonState.Normal);
            // Without a second brand colour, dark secondary buttons are black-on-black in text and
            // border, not red.
            Assert.Equal(Color.Black, style.TextColor);
            Assert.Equal(Color.Black, style.BorderColor);

            Theme.Initialize(DefaultTheme.Dark, Color.Red, Color.Blue);
            Assert.Equal(Color.Blue, Theme.GetButtonStyle(GarneroButtonGroup.Secondary, GarneroButtonState.Normal).TextColor);
        }
    }
}
