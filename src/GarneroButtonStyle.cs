/*
 * Stores the colours, border width, corner radius and hot-image flag for one button state. Empty
 * fill and text colours are swapped for the current theme's BrandColor1 and DefaultedButtonTC at
 * construction, and an unset border colour reads back as the fill. Because those defaults are
 * copied from Theme.Current when the object is built, styles must be rebuilt after a theme change.
 */
using System.Drawing;

namespace GALVOTRO
{
    public class GarneroButtonStyle
    {
        /// <summary>
        /// Border 1 and radius 4 by default. Theme's object initializers run after this
        /// constructor, so they replace only the properties they name.
        /// </summary>
        public GarneroButtonStyle() : this(Color.Empty, Color.Empty, Color.Empty, 1, 4, false)
        {
        }

        /// <summary>
        /// Color.Empty marks no explicit border colour; the getter then returns FillColor, so a
        /// default border matches the fill.
        /// </summary>
        private Color _borderColor = Color.Empty;

        public GarneroButtonStyle(Color fill, Color text, Color border, int borderSize, int cornerRadius, bool useHotImage)
        {
            FillColor = fill != Color.Empty ? fill : Theme.Current.BrandColor1;
            TextColor = text != Color.Empty ? text : Theme.Current.DefaultedButtonTC;
            BorderColor = border;
            BorderSize = borderSize;
            CornerRadius = cornerRadius;
            UseHotImage = useHotImage;
        }

        public int CornerRadius { get; set; }

        public Color FillColor { get; set; }

        public Color TextColor { get; set; }

        public Color BorderColor
        {
            get
            {
                if (_borderColor == Color.Empty)
                {
                    return FillColor;
                }
                return _borderColor;
            }

            set
            {
                _borderColor = value;
            }
        }

        public int BorderSize { get; set; }

        public bool UseHotImage { get; set; }
    }
}
