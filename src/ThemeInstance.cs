/*
 * Holds one theme's settings as plain, settable properties: colors grouped by suffix, a font name,
 * fonts for each element, and a tag naming which DefaultTheme preset it stands for. Nothing here
 * validates or derives a value, so readers get whatever a caller last assigned.
 */
using System.Drawing;

namespace GALVOTRO
{
    public class ThemeInstance    
    {
        /// <summary>
        /// This is only a label: setting it copies no preset colors or fonts into the other
        /// properties.
        /// </summary>
        public DefaultTheme DefaultTheme { get; set; }
        
        // General Colors
        public Color BrandColor1 { get; set; }
        public Color BrandColor2 { get; set; }

       /// <summary>
       /// Any Color left unset keeps default(Color), which equals Color.Empty, not a visible color.
       /// </summary>
       public Color FormBGC { get; set; }
        public Color TitleBarBGC { get; set; }
        public Color SidebarBGC { get; set; }
        public Color BannerBGC { get; set; }
        public Color Layer1BGC { get; set; }
        public Color Layer2BGC { get; set; }
        public Color FieldBGC { get; set; }
        public Color ListHeaderBGC { get; set; }
        public Color DisabledBGC { get; set; }
        public Color TileBGC { get; set; }

        public Color MainTC { get; set; }
        public Color TitleBarTC { get; set; }
        public Color DisabledTC { get; set; }
        public Color DisabledButtonTC { get; set; }
        public Color DefaultedButtonTC { get; set; }
        public Color SecondaryButtonTC { get; set; }
        public Color LabelTC { get; set; }
        public Color EmbeddedLabelTC { get; set; }
        public Color LinkTC { get; set; }
        public Color MenuTC { get; set; }

        public Color DefaultedButtonBC { get; set; }
        public Color SecondaryButtonBC { get; set; }

        // General Fonts
        public string FontName { get; set; }
        /// <summary>
        /// Fonts stay null until assigned, and nothing here ties them to FontName.
        /// </summary>
        public Font TitleBarFont { get; set; }
        public Font Heading1Font { get; set; }
        public Font Heading2Font { get; set; }
        public Font Heading3Font { get; set; }
        public Font TextFont { get; set; }
        public Font ListViewFont { get; set; }
        public Font ListViewHeaderFont { get; set; }
        public Font ComboBoxFont { get; set; }
    }

    public enum DefaultTheme
    {
        Windows,
        Dark,
        Light
    }
}
