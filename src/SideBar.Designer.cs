using System.ComponentModel;
using System.Windows.Forms;

namespace GALVOTRO
{
    public class GarneroSidebar : UserControl
    {
        public GarneroSidebar()
        {
            InitializeComponent();
        }

        public GarneroButton AddButtonToTop(GarneroSidebarCommonButton button)
        {
            var buttonParams = GetStandardButtonParams(button);
            return AddButtonToTop(buttonParams);
        }

        public GarneroButton AddButtonToTop(GarneroSidebarButtonParams buttonParams)
        {
            int y = this.Width * _nextTopPosition + _sidebarButtonSep * _nextTopPosition;
            var sidebarButton = AddButton(buttonParams, y);
            sidebarButton.Anchor = AnchorStyles.Top;
            _nextTopPosition += 1;
            return sidebarButton;
        }

        public GarneroButton AddButtonToBottom(GarneroSidebarCommonButton button)
        {
            var buttonParams = GetStandardButtonParams(button);
            return AddButtonToBottom(buttonParams);
        }

        public GarneroButton AddButtonToBottom(GarneroSidebarButtonParams buttonParams)
        {
            int y = this.Height - this.Width * _nextBottomPosition - _sidebarButtonSep * (_nextBottomPosition - 1);
            var sidebarButton = AddButton(buttonParams, y);
            sidebarButton.Anchor = AnchorStyles.Bottom;
            _nextBottomPosition += 1;
            return sidebarButton;
        }

        private GarneroButton AddButton(GarneroSidebarButtonParams buttonParams, int y)
        {
            var imageList = new ImageList()
                                {
                                    ColorDepth = ColorDepth.Depth32Bit, ImageSize = buttonParams.NormalIcon.Size
                                };

            imageList.Images.Add(buttonParams.NormalIcon, System.Drawing.Color.Transparent);
            var hotIcon = buttonParams.HotIcon ?? buttonParams.NormalIcon;
            imageList.Images.Add(hotIcon, System.Drawing.Color.Transparent);
            components.Add(imageList);

            int size = this.Width;
            var sidebarButton = CreateSidebarButton(0, y, size, size, buttonParams.Name, imageList, 0);

            if (buttonParams.EventHandler != null)
            {
                sidebarButton.Click += buttonParams.EventHandler;
            }

            this.Controls.Add(sidebarButton);
            return sidebarButton;
        }

        private GarneroSidebarButtonParams GetStandardButtonParams(GarneroSidebarCommonButton button)
        {
            switch (button)
            {
                case GarneroSidebarCommonButton.Menu:
                    return new GarneroSidebarButtonParams()
                    {
                        Name = "Menu",
                        NormalIcon = ButtonIcons.menu_hamburger_24
                    };

                case GarneroSidebarCommonButton.Home:
                    return new GarneroSidebarButtonParams()
                    {
                        Name = "Home",
                        NormalIcon = ButtonIcons.home_24
                    };

                case GarneroSidebarCommonButton.Settings:
                    return new GarneroSidebarButtonParams()
                    {
                        Name = "Settings",
                        NormalIcon = ButtonIcons.settings_gear_24
                    };

                case GarneroSidebarCommonButton.About:
                    return new GarneroSidebarButtonParams()
                    {
                        Name = "About",
                        NormalIcon = ButtonIcons.info_hollow_16
                    };

                case GarneroSidebarCommonButton.Help:
                    return new GarneroSidebarButtonParams()
                    {
                        Name = "Help",
                        NormalIcon = ButtonIcons.help_hollow_16
                    };
            }

            throw new System.NotImplementedException(string.Format("Unsupported GarneroSidebarStandardButton '{0}'", button));
        }

        private static GarneroButton CreateSidebarButton(int x, int y, int width, int height, string name, ImageList imageList, int imageIndex)
        {
            return new GarneroButton()
            {
                GarneroButtonGroup = GarneroButtonGroup.Sidebar,
                Name = name,
                ImageList = imageList,
                ImageIndex = imageIndex,
                UseVisualStyleBackColor = true,
                Location = new System.Drawing.Point(x, y),
                Size = new System.Drawing.Size(width, height),
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        private int _nextTopPosition;
        private int _nextBottomPosition = 1;
        private const int _sidebarButtonSep = 6;

        private IContainer components;
    }

    public class GarneroSidebarButtonParams
    {
        public GarneroSidebarButtonParams()
        {
        }

        public GarneroSidebarButtonParams(string name, System.EventHandler eventHandler, System.Drawing.Image normal, System.Drawing.Image hot = null)
        {
            this.Name = name;
            this.EventHandler = eventHandler;
            this.NormalIcon = normal;
            this.HotIcon = hot;
        }

        public string Name { get; set; }
        public System.EventHandler EventHandler { get; set; }
        public System.Drawing.Image NormalIcon { get; set; }
        public System.Drawing.Image HotIcon { get; set; }
    }

    public enum GarneroSidebarCommonButton
    {
        Menu,
        Home,
        Settings,
        About,
        Help
    }
}
