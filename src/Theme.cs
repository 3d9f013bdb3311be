/*
 * Holds the application-wide theme in Current, a ThemeInstance of colours and fonts, plus a table
 * of button styles keyed by group and then by state. The static constructor starts with the
 * Windows theme and fills the table. Initialize swaps Current for a Windows, Dark or Light
 * instance and rebuilds the table, because each style copies its colours from Current when it is
 * created. Controls read Current when their handles are created, and GarneroButton asks
 * GetButtonStyle on every paint, so rebuilt styles appear on the next repaint. Current must be set
 * before any InitializeButtonStateStyles* method runs, since all of them read it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace GALVOTRO
{
    public class Theme
    {
        /// <summary>
        /// Created on the first AddButtonStateStyle call. RefreshButtonStyles clears it without
        /// null-checking, which works because the static constructor has already filled it.
        /// </summary>
        private static Dictionary<GarneroButtonGroup, Dictionary<GarneroButtonState, GarneroButtonStyle>> _buttonStyles;

        /// <summary>
        /// Runs once, before Theme is first used; it sets Current first so the style builders have
        /// colours to read.
        /// </summary>
        static Theme()
        {
            using (new MIVITIX_Logging.LogTimer("Theme-Initialization"))
            {
                Current = MakeDefaultWindowsTheme();
                InitializeButtonStateStyles();
            }
        }

        /// <summary>
        /// A null brandColor2 makes Light and Dark reuse brandColor1 for BrandColor2, while Windows
        /// ignores both arguments and keeps the common HotPink and DeepPink pair. Example:
        /// Initialize(Dark, Color.Teal) sets both brand colours to Teal and leaves the secondary
        /// button colours Black. An enum value outside the three cases keeps the old Current but
        /// still rebuilds the styles.
        /// </summary>
        public static void Initialize(DefaultTheme theme, Color brandColor1, Color? brandColor2 = null)
        {
            switch (theme)
            {
                case DefaultTheme.Windows:
                    Current = MakeDefaultWindowsTheme();
                    break;
                case DefaultTheme.Dark:
                    Current = MakeDefaultDarkTheme(brandColor1, brandColor2);
                    break;
                case DefaultTheme.Light:
                    Current = MakeDefaultLightTheme(brandColor1, brandColor2);
                    break;
            }
            // Has to follow the assignment to Current, since each style captures colours at
            // construction.
            RefreshButtonStyles();
        }
        /// <summary>
        /// Assigning this directly does not rebuild the button styles; only Initialize does both.
        /// </summary>
        public static ThemeInstance Current { get; set; }

        public static GarneroButtonStyle GetButtonStyle(GarneroButtonGroup group, GarneroButtonState state)
        {
            try
            {
                // A missing group or state throws KeyNotFoundException, which is logged and
                // answered with a new default style: BrandColor1 fill, DefaultedButtonTC text, 1
                // px border in the fill colour, radius 4. A selected Primary, Secondary or
                // TitleBar button that is hovered or focused takes this path on every paint.
                return _buttonStyles[group][state];
            }
            catch (Exception e)
            {
                MIVITIX_Logging.Log.Error(e, $"Failed to get button style for group '{group}' and state '{state}'");
            }
            return new GarneroButtonStyle();
        }

        private static void RefreshButtonStyles()
        {
            // Entries are dropped first, then every group is added again from the new Current.
            _buttonStyles.Clear();
            InitializeButtonStateStyles();
        }

        /// <summary>
        /// Base values shared by all three themes: brand colours, title bar and sidebar colours,
        /// secondary button colours and fonts. Each theme factory then overwrites what differs.
        /// Each call builds new Font objects.
        /// </summary>
        private static ThemeInstance MakeDefaultCommonTheme()
        {
            var theme = new ThemeInstance
            {
                BrandColor1 = Color.HotPink,
                BrandColor2 = Color.DeepPink,

                TitleBarTC = Color.White,
                TitleBarBGC = Color.FromArgb(255, 50, 55, 63),

                SidebarBGC = Color.FromArgb(255, 50, 55, 63),

                SecondaryButtonTC = Color.Black,
                SecondaryButtonBC = Color.Black,

                FontName = "Segoe UI",
            };
            // The title bar font follows the system caption size. The list view, list header and
            // combo box fonts share the same Font instance as TextFont.
            theme.TitleBarFont = new Font(theme.FontName, SystemFonts.CaptionFont.Size, FontStyle.Regular);
            theme.Heading1Font = new Font(theme.FontName, 18, FontStyle.Regular);
            theme.Heading2Font = new Font(theme.FontName, 12, FontStyle.Regular);
            theme.TextFont = new Font(theme.FontName, 9, FontStyle.Regular);
            theme.ListViewFont = theme.TextFont;
            theme.ListViewHeaderFont = theme.TextFont;
            theme.ComboBoxFont = theme.TextFont;

            return theme;
        }

        /// <summary>
        /// Mostly system colours, so this theme follows the user's Windows colour scheme. Buttons
        /// in this theme fall back to stock painting, see GarneroButton.
        /// </summary>
        private static ThemeInstance MakeDefaultWindowsTheme()
        {
            var theme = MakeDefaultCommonTheme();

            theme.DefaultTheme = DefaultTheme.Windows;

            theme.FormBGC = SystemColors.Window;
            theme.FieldBGC = SystemColors.ControlDark;
            theme.Layer1BGC = SystemColors.Control;
            theme.Layer2BGC = SystemColors.ControlLight;
            theme.ListHeaderBGC = SystemColors.ControlDarkDark;
            theme.BannerBGC = SystemColors.Info;
            theme.TileBGC = theme.Layer2BGC;

            theme.MainTC = SystemColors.ControlText;
            theme.LinkTC = Color.Blue;
            theme.DisabledBGC = Color.FromArgb(204, 204, 204);
            theme.DisabledTC = Color.FromArgb(172, 172, 172);
            theme.MenuTC = Color.Black;
            theme.LabelTC = Color.Black;

            theme.EmbeddedLabelTC = Color.FromArgb(255, 50, 55, 63);

            theme.DisabledButtonTC = Color.FromArgb(96, 96, 96);
            // The defaulted-button text colour reuses FieldBGC, which is ControlDark in this
            // theme.
            theme.DefaultedButtonTC = theme.FieldBGC;
            theme.DefaultedButtonBC = Color.White;

            theme.SecondaryButtonTC = Color.Black;
            theme.SecondaryButtonBC = Color.Black;

            return theme;
        }

        private static ThemeInstance MakeDefaultLightTheme(Color brandColor1, Color? brandColor2 = null)
        {
            var theme = MakeDefaultCommonTheme();

            theme.DefaultTheme = DefaultTheme.Light;
            theme.BrandColor1 = brandColor1;
            // Without a second colour, BrandColor2 equals BrandColor1, so Hot and Pressed fills
            // look the same as Normal Primary buttons.
            theme.BrandColor2 = brandColor2 ?? brandColor1;

            // FormBGC keeps the dark grey also used for the title bar and sidebar, while the
            // layer, field, header and banner colours are light greys and white.
            theme.FormBGC = Color.FromArgb(255, 50, 55, 63);
            theme.FieldBGC = Color.FromArgb(255, 224, 224, 224);
            theme.Layer1BGC = Color.FromArgb(255, 247, 247, 242);
            theme.Layer2BGC = Color.White;
            theme.ListHeaderBGC = Color.FromArgb(255, 243, 243, 243);
            theme.BannerBGC = Color.FromArgb(255, 224, 224, 224);
            theme.TileBGC = theme.Layer2BGC;

            theme.MainTC = Color.Black;
            theme.LinkTC = Color.Blue;
            theme.DisabledBGC = Color.FromArgb(204, 204, 204);
            theme.DisabledTC = Color.FromArgb(172, 172, 172);
            theme.MenuTC = Color.Black;
            theme.LabelTC = Color.Black;

            theme.EmbeddedLabelTC = Color.FromArgb(255, 50, 55, 63);

            theme.DisabledButtonTC = Color.FromArgb(96, 96, 96);
            theme.DefaultedButtonTC = Color.Black;
            theme.DefaultedButtonBC = Color.Black;

            theme.SecondaryButtonTC = Color.Black;
            theme.SecondaryButtonBC = Color.Black;

            return theme;
        }

        private static ThemeInstance MakeDefaultDarkTheme(Color brandColor1, Color? brandColor2 = null)
        {
            var theme = MakeDefaultCommonTheme();

            theme.DefaultTheme = DefaultTheme.Dark;
            theme.BrandColor1 = brandColor1;
            // Same fallback as the Light theme: BrandColor2 repeats BrandColor1 when none is
            // given.
            theme.BrandColor2 = brandColor2 ?? brandColor1;

            theme.FormBGC = Color.FromArgb(255, 50, 55, 63);
            theme.FieldBGC = Color.FromArgb(255, 50, 55, 63);
            theme.Layer1BGC = Color.FromArgb(255, 70, 77, 86);
            theme.Layer2BGC = Color.FromArgb(255, 85, 91, 102);
            theme.ListHeaderBGC = Color.FromArgb(255, 64, 69, 78);
            theme.BannerBGC = Color.FromArgb(255, 40, 45, 51);
            theme.TileBGC = theme.FieldBGC;

            theme.MainTC = Color.White;
            theme.LinkTC = Color.FromArgb(255, 153, 180, 209);
            theme.DisabledBGC = Color.FromArgb(204, 204, 204);
            theme.DisabledTC = Color.FromArgb(172, 172, 172);
            theme.MenuTC = Color.White;
            theme.LabelTC = Color.White;

            theme.EmbeddedLabelTC = Color.FromArgb(155, 155, 155);

            theme.DisabledButtonTC = Color.FromArgb(96, 96, 96);
            // Defaulted buttons draw dark text (FieldBGC) over the brand fill with a white border.
            theme.DefaultedButtonTC = theme.FieldBGC;
            theme.DefaultedButtonBC = Color.White;

            // Only an explicit second brand colour changes the secondary button's text and border;
            // otherwise they stay Black from the common theme.
            if (brandColor2 != null)
            {
                theme.SecondaryButtonTC = brandColor2.Value;
                theme.SecondaryButtonBC = brandColor2.Value;
            }
            return theme;
        }

        private static void AddButtonStateStyle(
            GarneroButtonGroup group,
            GarneroButtonState state,
            GarneroButtonStyle style)
        {
            // Built on first use, so the style builders can run before anything else has touched
            // the table.
            if (_buttonStyles == null)
            {
                _buttonStyles = new Dictionary<GarneroButtonGroup, Dictionary<GarneroButtonState, GarneroButtonStyle>>();
            }

            // A new group gets its inner table with this first state in it; an existing group adds
            // the state or overwrites it, so the last style registered for a group and state wins.
            if (!_buttonStyles.ContainsKey(group))
            {
                var stateStyles = new Dictionary<GarneroButtonState, GarneroButtonStyle> { { state, style } };
                _buttonStyles.Add(group, stateStyles);
            }
            else
            {
                var stateStyles = _buttonStyles[group];
                if (!stateStyles.ContainsKey(state))
                {
                    stateStyles.Add(state, style);
                }
                else
                {
                    stateStyles[state] = style;
                }
            }
        }

        private static void InitializeButtonStateStyles()
        {
            // Order doesn't matter here, since each builder writes only its own group's entries.
            InitializeButtonStateStylesPrimary();
            InitializeButtonStateStylesSecondary();
            InitializeButtonStateStylesSidebar();
            InitializeButtonStateStylesTitleBar();
            InitializeButtonStateStylesEmbedded();
        }

        private static void InitializeButtonStateStylesPrimary()
        {
            // All fields default: the fill is BrandColor1 and the text is DefaultedButtonTC, as
            // set by GarneroButtonStyle's parameterless constructor.
            var stateStyleNormal = new GarneroButtonStyle();

            // Hot and Pressed change only the fill to BrandColor2; text colour, border and radius
            // stay at the defaults.
            var stateStyleHot = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2
            };

            var stateStylePressed = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2
            };

            var stateStyleDisabled = new GarneroButtonStyle
            {
                FillColor = Current.DisabledBGC,
                TextColor = Current.DisabledButtonTC
            };

            // Without a FillColor here, a focused Primary button keeps the BrandColor1 fill and
            // adds a 1 px border in DefaultedButtonBC.
            var stateStyleDefaulted = new GarneroButtonStyle
            {
                BorderColor = Current.DefaultedButtonBC,
                BorderSize = 1
            };

            AddButtonStateStyle(GarneroButtonGroup.Primary, GarneroButtonState.Normal, stateStyleNormal);
            AddButtonStateStyle(GarneroButtonGroup.Primary, GarneroButtonState.Hot, stateStyleHot);
            AddButtonStateStyle(GarneroButtonGroup.Primary, GarneroButtonState.Pressed, stateStylePressed);
            AddButtonStateStyle(GarneroButtonGroup.Primary, GarneroButtonState.Disabled, stateStyleDisabled);
            AddButtonStateStyle(GarneroButtonGroup.Primary, GarneroButtonState.Defaulted, stateStyleDefaulted);
        }

        private static void InitializeButtonStateStylesSecondary()
        {
            // Transparent fill makes GarneroButton take the background colour from its parent
            // chain.
            var stateStyleNormal = new GarneroButtonStyle
            {
                FillColor = Color.Transparent,
                BorderColor = Current.SecondaryButtonBC,
                BorderSize = 1,
                TextColor = Current.SecondaryButtonTC
            };

            // Hover and press switch from the outlined look to a filled BrandColor2 body with the
            // default DefaultedButtonTC text.
            var stateStyleHot = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2
            };

            var stateStylePressed = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2
            };

            var stateStyleDisabled = new GarneroButtonStyle
            {
                FillColor = Current.DisabledBGC,
                TextColor = Current.DisabledButtonTC
            };

            // A focused Secondary button has no fill set, so it gets BrandColor1 and looks like a
            // Primary button with a DefaultedButtonBC border.
            var stateStyleDefaulted = new GarneroButtonStyle
            {
                BorderColor = Current.DefaultedButtonBC,
                BorderSize = 1
            };

            AddButtonStateStyle(GarneroButtonGroup.Secondary, GarneroButtonState.Normal, stateStyleNormal);
            AddButtonStateStyle(GarneroButtonGroup.Secondary, GarneroButtonState.Hot, stateStyleHot);
            AddButtonStateStyle(GarneroButtonGroup.Secondary, GarneroButtonState.Pressed, stateStylePressed);
            AddButtonStateStyle(GarneroButtonGroup.Secondary, GarneroButtonState.Disabled, stateStyleDisabled);
            AddButtonStateStyle(GarneroButtonGroup.Secondary, GarneroButtonState.Defaulted, stateStyleDefaulted);
        }

        private static void InitializeButtonStateStylesSidebar()
        {
            // Every Sidebar state uses radius 0, so GetGraphicsPath draws a plain rectangle.
            var stateStyleNormal = new GarneroButtonStyle
            {
                FillColor = Current.SidebarBGC,
                CornerRadius = 0
            };

            // Hot, HotSelected and Pressed set UseHotImage, so a sidebar button with an image
            // needs a hot image at ImageIndex + 1 in its ImageList.
            var stateStyleHot = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2,
                UseHotImage = true,
                CornerRadius = 0
            };

            // Painted when a selected button is also hovered or focused; a selected button
            // otherwise paints with the Hot style.
            var stateStyleHotSelected = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2,
                UseHotImage = true,
                BorderColor = Color.White,
                BorderSize = 1,
                CornerRadius = 0
            };

            var stateStylePressed = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2,
                UseHotImage = true,
                CornerRadius = 0
            };

            // Disabled keeps the sidebar background and greys only the text.
            var stateStyleDisabled = new GarneroButtonStyle
            {
                TextColor = Current.DisabledButtonTC,
                FillColor = Current.SidebarBGC,
                CornerRadius = 0
            };

            var stateStyleDefaulted = new GarneroButtonStyle
            {
                FillColor = Current.SidebarBGC,
                BorderColor = Current.BrandColor2,
                BorderSize = 1,
                CornerRadius = 0
            };

            AddButtonStateStyle(GarneroButtonGroup.Sidebar, GarneroButtonState.Normal, stateStyleNormal);
            AddButtonStateStyle(GarneroButtonGroup.Sidebar, GarneroButtonState.Hot, stateStyleHot);
            AddButtonStateStyle(GarneroButtonGroup.Sidebar, GarneroButtonState.HotSelected, stateStyleHotSelected);
            AddButtonStateStyle(GarneroButtonGroup.Sidebar, GarneroButtonState.Pressed, stateStylePressed);
            AddButtonStateStyle(GarneroButtonGroup.Sidebar, GarneroButtonState.Disabled, stateStyleDisabled);
            AddButtonStateStyle(GarneroButtonGroup.Sidebar, GarneroButtonState.Defaulted, stateStyleDefaulted);
        }

        /// <summary>
        /// Like Sidebar but with no hot images and no HotSelected entry, so a selected, hovered
        /// TitleBar button gets GetButtonStyle's fallback style.
        /// </summary>
        private static void InitializeButtonStateStylesTitleBar()
        {
            var stateStyleNormal = new GarneroButtonStyle
            {
                FillColor = Current.TitleBarBGC,
                CornerRadius = 0
            };

            var stateStyleHot = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2,
                CornerRadius = 0
            };

            var stateStylePressed = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2,
                CornerRadius = 0
            };

            var stateStyleDisabled = new GarneroButtonStyle
            {
                TextColor = Current.DisabledButtonTC,
                FillColor = Current.TitleBarBGC,
                CornerRadius = 0
            };

            var stateStyleDefaulted = new GarneroButtonStyle
            {
                FillColor = Current.TitleBarBGC,
                BorderColor = Current.BrandColor2,
                BorderSize = 1,
                CornerRadius = 0
            };

            AddButtonStateStyle(GarneroButtonGroup.TitleBar, GarneroButtonState.Normal, stateStyleNormal);
            AddButtonStateStyle(GarneroButtonGroup.TitleBar, GarneroButtonState.Hot, stateStyleHot);
            AddButtonStateStyle(GarneroButtonGroup.TitleBar, GarneroButtonState.Pressed, stateStylePressed);
            AddButtonStateStyle(GarneroButtonGroup.TitleBar, GarneroButtonState.Disabled, stateStyleDisabled);
            AddButtonStateStyle(GarneroButtonGroup.TitleBar, GarneroButtonState.Defaulted, stateStyleDefaulted);
        }

        private static void InitializeButtonStateStylesEmbedded()
        {
            // A transparent fill makes GarneroButton take its colour from the nearest ancestor
            // with a solid BackColor, or Layer1BGC if none has one.
            var stateStyleNormal = new GarneroButtonStyle
            {
                FillColor = Color.Transparent,
                CornerRadius = 0
            };

            var stateStyleHot = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2,
                UseHotImage = true,
                CornerRadius = 0
            };

            var stateStyleHotSelected = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2,
                UseHotImage = true,
                BorderColor = Color.White,
                BorderSize = 1,
                CornerRadius = 0
            };

            var stateStylePressed = new GarneroButtonStyle
            {
                FillColor = Current.BrandColor2,
                UseHotImage = true,
                CornerRadius = 0
            };

            // Disabled and Defaulted use FieldBGC as a solid fill rather than the inherited
            // background; Hot, HotSelected and Pressed need a hot image just as in Sidebar.
            var stateStyleDisabled = new GarneroButtonStyle
            {
                TextColor = Current.DisabledButtonTC,
                FillColor = Current.FieldBGC,
                CornerRadius = 0
            };

            var stateStyleDefaulted = new GarneroButtonStyle
            {
                FillColor = Current.FieldBGC,
                BorderColor = Current.BrandColor2,
                BorderSize = 1,
                CornerRadius = 0
            };

            AddButtonStateStyle(GarneroButtonGroup.Embedded, GarneroButtonState.Normal, stateStyleNormal);
            AddButtonStateStyle(GarneroButtonGroup.Embedded, GarneroButtonState.Hot, stateStyleHot);
            AddButtonStateStyle(GarneroButtonGroup.Embedded, GarneroButtonState.HotSelected, stateStyleHotSelected);
            AddButtonStateStyle(GarneroButtonGroup.Embedded, GarneroButtonState.Pressed, stateStylePressed);
            AddButtonStateStyle(GarneroButtonGroup.Embedded, GarneroButtonState.Disabled, stateStyleDisabled);
            AddButtonStateStyle(GarneroButtonGroup.Embedded, GarneroButtonState.Defaulted, stateStyleDefaulted);
        }
    }
}
