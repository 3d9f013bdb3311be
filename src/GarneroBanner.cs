/*
 * Shows a hidden, 24-pixel-high strip with a level icon, a link label and a close button. The
 * constructor builds the icon box and the label. The Load handler adds the close button once Width
 * is known and fits the label's width to it. Show(params) sets the icon through SetLevel, then the
 * text and link area, and makes the strip visible; the close button hides it again. Every banner
 * uses one static image list that holds the close icon at index 0.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MIVITIX_Logging;
using GALVOTRO.Properties;

namespace GALVOTRO
{
    public class GarneroBanner : UserControl
    {
        public GarneroBanner()
        {
            InitializeComponent();
            // Stays hidden until Show is called.
            Visible = false;
            // Height must be set before the icon and label positions below, which are derived from
            // it.
            Height = _buttonHeight;

            // Only the first instance builds the list.
            if (_buttonIconImageList == null)
            {
                _buttonIconImageList = new ImageList
                {
                    ColorDepth = ColorDepth.Depth32Bit,
                    ImageSize = new Size(16, 16)
                };
                // Index 0 is the close icon, which is the index CreateButton receives in the Load
                // handler.
                _buttonIconImageList.Images.Add(Resources.close_16, Color.Transparent);
            }

            // Banner Level
            _image = new PictureBox();
            int size = 16;
            // Centres the 16-pixel icon vertically, (24 - 16) / 2 = 4, and uses the same 4 as the
            // left margin, so the icon sits at (4, 4).
            int y = (Height - size) / 2;
            _image.Size = new Size(size, size);
            _image.Location = new Point(y, y);
            Controls.Add(_image);

            // Banner Text
            int textX = _image.Location.X + _image.Width + _buttonSep;
            // textX is 4 + 16 + 8 = 28; the label starts 3 pixels down, so its height is 24 - 3 =
            // 21.
            int textY = 3;
            // Width is not set here; the Load handler sets it once the close button's position is
            // known.
            BannerText = new GarneroLinkLabel()
            {
                Location = new Point(textX, textY),
                Height = Height - textY,
                TextAlign = ContentAlignment.MiddleLeft,
                Anchor = AnchorStyles.Left | AnchorStyles.Right
            };
            Controls.Add(BannerText);
        }

        public GarneroLinkLabel BannerText { get; set; }

        public void SetLevel(GarneroBannerLevel level)
        {
            switch (level)
            {
                case GarneroBannerLevel.Error:
                    _image.Image = Resources.error_16;
                    break;

                case GarneroBannerLevel.Warning:
                    _image.Image = Resources.warning_16;
                    break;

                case GarneroBannerLevel.Info:
                    _image.Image = Resources.info_16;
                    break;

                default:
                    // Any value outside the three levels throws, so a new enum value needs its own
                    // case here.
                    throw new NotImplementedException(String.Format("Unsupport GARNERO Banner Level '{0}'", level));
            }
        }

        /// <summary>
        /// Sets the level, the text and its link area, then shows the banner.
        /// </summary>
        public void Show(GarneroBannerParams bannerParams)
        {
            SetLevel(bannerParams.GarneroBannerLevel);
            BannerText.Text = bannerParams.Text;
            BannerText.LinkArea = bannerParams.LinkArea;
            // Calls the base parameterless Show, not this overload.
            Show();
        }

        private GarneroButton CreateButton(string name, int x, int index, EventHandler clickHandler)
        {
            var button = new GarneroButton()
            {
                GarneroButtonGroup = GarneroButtonGroup.TitleBar,
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Location = new Point(x, _buttonY),
                Name = name,
                Size = new Size(_buttonWidth, _buttonHeight),
                ImageList = _buttonIconImageList,
                ImageIndex = index,
                UseVisualStyleBackColor = true
            };
            // The handler is attached after the image index is assigned.
            button.Click += clickHandler;
            return button;
        }

        private void GarneroBanner_Load(object sender, EventArgs e)
        {
            var width = Width;

            // Close Button
            var x = width - _buttonWidth;
            // x = Width - 24 puts the button flush with the right edge, and its Top|Right anchor
            // keeps it there as the banner resizes.
            _closeButton = CreateButton("closeButton", x, 0, CloseButton_Click);
            Controls.Add(_closeButton);

            // For a 600-wide banner, the button is at 576 and the label width is 576 - 28 - 8 =
            // 540, leaving an 8-pixel gap.
            BannerText.Width = x - BannerText.Location.X - _buttonSep;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Only hides the banner, so the next Show reuses the same controls.
            Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "GarneroBanner";
            Load += GarneroBanner_Load;
            ResumeLayout(false);
        }

        private PictureBox _image;

        private static readonly int _buttonY = 0;
        private static readonly int _buttonHeight = 24;
        private static readonly int _buttonWidth = 24;
        private static readonly int _buttonSep = 8;

        private GarneroButton _closeButton;

        /// <summary>
        /// Built by the first banner's constructor and shared by every banner after it.
        /// </summary>
        private static ImageList _buttonIconImageList;        // Static so that all buttons use the same image list

        private IContainer components;
    }

    public class GarneroBannerParams
    {
        /// <summary>
        /// Gives a link area that starts at 0 with length 0.
        /// </summary>
        public GarneroBannerParams(GarneroBannerLevel level, string text)
        {
            GarneroBannerLevel = level;
            Text = text;
            LinkArea = new LinkArea(0, 0);
        }

        public GarneroBannerParams(GarneroBannerLevel level, string text, LinkArea linkArea)
        {
            GarneroBannerLevel = level;
            Text = text;
            LinkArea = linkArea;
        }

        public GarneroBannerLevel GarneroBannerLevel { get; set; }

        public string Text { get; set; }

        public LinkArea LinkArea { get; set; }
    }

    public enum GarneroBannerLevel
    {
        Error,
        Warning,
        Info
    }
}
