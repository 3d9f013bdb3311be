using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MIVITIX_Logging;
using GALVOTRO.Properties;

namespace GALVOTRO
{
    public class GarneroComboBox : UserControl
    {
        public GarneroComboBox()
        {
            InitializeComponent();
            InitializeLabel();
            InitializeComboBox();
            InitializeImage();
        }

        public string Label { get; set; }
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Bindable(true)]
        public override string Text
        {
            get { return _comboBox.Text; }
            set
            {
                // Must Save Text on each update, so that Form can correctly save/restore settings
                _comboBox.Text = value;
                _comboBoxToolTip.SetToolTip(_comboBox, value);
            }
        }

        public object SelectedItem
        {
            get { return _comboBox.SelectedItem; }
            set { _comboBox.SelectedItem = value; }
        }
        public ComboBox.ObjectCollection Items { get { return _comboBox.Items; } }
        public event EventHandler TextChanged;
        public event EventHandler SelectedIndexChanged;
        public override void Refresh()
        {
            BackColor = Theme.Current.FieldBGC;

            int x = 7;
            int y = 0;
            int labelX = 5;
            int comboBoxX = 3;
            int imageY = 7;
            int buttonSep = 3;

            // Layout Label
            if (!String.IsNullOrEmpty(Label))
            {
                _label.Location = new Point(x, y);
                _label.Height = Height - 2;
                _label.Font = Theme.Current.TextFont;
                var text = Label.ToUpper();
                _label.Text = text;
                using (var graphics = CreateGraphics())
                    _label.Width = (int)graphics.MeasureString(text, Theme.Current.TextFont).Width + 6;
                labelX = x + _label.Width + 6;
                _label.Visible = true;
            }

            // Layout Buttons
            var width = Width;
            foreach (var button in _buttons.Values)
            {
                width = width - button.Width - buttonSep;
                button.Location = new Point(width, buttonSep);
            }
            int itemWidth = width - labelX - comboBoxX;

            // Layout Image
            if (_displayImage)
            {
                int imageLocation = labelX + itemWidth - _image.Width;
                _image.Location = new Point(imageLocation, imageY);
                _image.Visible = true;
                itemWidth = imageLocation - CHAR_WIDTH - labelX;
            }
            else
            {
                _image.Visible = false;
            }

            // Layout ComboBox
            _comboBox.Location = new Point(labelX, 3);
            _comboBox.Width = itemWidth;
            Text = Text;                    // Must Save Text on each update to correctly save/restore settings
            base.Refresh();
        }

        public void AddButton(GarneroButtonDefinition buttonDef, bool refresh = true)
        {
            Bitmap defaultIcon;
            if (Theme.Current.DefaultTheme == DefaultTheme.Dark)
            {
                defaultIcon = Resources.three_dots_16;
            }
            else
            {
                defaultIcon = Resources.three_dots_16_2;
            }
            Image icon = buttonDef.Icon ?? defaultIcon;
            Image hotIcon = buttonDef.HotIcon ?? icon;

            var imageList = new ImageList()
            {
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(16, 16)
            };
            imageList.Images.Add(icon, Color.Transparent);
            imageList.Images.Add(hotIcon, Color.Transparent);

            var button = new GarneroButton()
            {
                GarneroButtonGroup = GarneroButtonGroup.Embedded,
                ImageList = imageList,
                ImageIndex = 0,
                Size = new Size(_buttonSize, _buttonSize),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right
            };

            // Must assign Click handler AFTER setting ImageIndex 
            button.Click += buttonDef.Button_Click;

            // Button at rightmost spot must be the LAST added
            if (_buttons.ContainsKey(buttonDef))
            {
                RemoveButton(buttonDef, false);
            }
            _buttons.Add(buttonDef, button);
            Controls.Add(button);
            if (refresh) { Refresh(); }
        }

        public void RemoveButton(GarneroButtonDefinition buttonDef, bool refresh = true)
        {
            if (!_buttons.ContainsKey(buttonDef)) { return; }
            Controls.Remove(_buttons[buttonDef]);
            _buttons[buttonDef].ImageList.Dispose();
            _buttons[buttonDef].Dispose();
            _buttons.Remove(buttonDef);
            if (refresh) { Refresh(); }
        }

        public void SetError(string text)
        {
            _image.Image = Resources.error_16;
            _displayImage = true;
            _imageToolTip.SetToolTip(_image, text);
            Refresh();
        }

        public void ClearError()
        {
            _displayImage = false;
            Refresh();
        }

        public void SetWarning(string text)
        {
            _image.Image = Resources.warning_16;
            _displayImage = true;
            _imageToolTip.SetToolTip(_image, text);
            Refresh();
        }

        public void ClearWarning()
        {
            _displayImage = false;
            Refresh();
        }

        public int MaxDropDownItems
        {
            get { return _comboBox.MaxDropDownItems; }
            set { _comboBox.MaxDropDownItems = value; }
        }


        // NON-PUBLIC

        private const int _buttonSize = 24;
        private const int CHAR_WIDTH = 9;

        private GarneroLabelEmbedded _label;
        private GarneroComboBoxSimple _comboBox;
        private ToolTip _comboBoxToolTip;
        private PictureBox _image;
        private ToolTip _imageToolTip;
        private bool _displayImage;
        private IContainer components;
        private Dictionary<GarneroButtonDefinition, GarneroButton> _buttons = new Dictionary<GarneroButtonDefinition, GarneroButton>();

        private void InitializeLabel()
        {
            _label = new GarneroLabelEmbedded()
            {
                TextAlign = ContentAlignment.MiddleLeft,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left,
                Visible = false
            };
            Controls.Add(_label);
        }

        private void InitializeComboBox()
        {
            _comboBox = new GarneroComboBoxSimple()
            {
                DrawBorder = false,
                DropDownStyle = ComboBoxStyle.DropDownList,
                BackColor = Theme.Current.FieldBGC,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            _comboBox.TextChanged += SendTextChanged;
            _comboBox.SelectedIndexChanged += SendSelectedIndexChanged;
            Controls.Add(_comboBox);

            _comboBoxToolTip = new ToolTip()
            {
                OwnerDraw = true,
                BackColor = Theme.Current.FieldBGC,
                ForeColor = Theme.Current.MainTC
            };
            _comboBoxToolTip.Draw += Tooltip_Draw;
        }

        private void InitializeImage()
        {
            _image = new PictureBox()
            {
                Size = new Size(16, 16),
                Anchor = AnchorStyles.Right,
                Visible = false
            };
            Controls.Add(_image);

            _imageToolTip = new ToolTip()
            {
                OwnerDraw = true,
                BackColor = Theme.Current.FieldBGC,
                ForeColor = Theme.Current.MainTC
            };
            _imageToolTip.Draw += Tooltip_Draw;
        }

        private void SendTextChanged(object sender, EventArgs e)
        {
            try
            {
                if (TextChanged != null) { TextChanged(sender, e); }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during SendText_Changed");
            }
        }

        private void SendSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _comboBoxToolTip.SetToolTip(_comboBox, _comboBox.Text);              // Update ToolTip on change of selected item
                if (SelectedIndexChanged != null) { SelectedIndexChanged(sender, e); }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during SendSelectedIndexChanged");
            }
        }

        private void Tooltip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            e.DrawText();
        }

        private void GarneroComboBox_Load(object sender, EventArgs e)
        {
            try
            {
                Refresh();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during GarneroComboBox_Load");
            }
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
            Name = "GarneroComboBox";
            Size = new Size(150, 30);
            Load += GarneroComboBox_Load;
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// An embedded button of a GarneroComboBox: its icons (null gives the three-dots icon, and a
    /// hot icon the same as Icon) and its Click, raised when the button is pressed.
    /// </summary>
    public class GarneroButtonDefinition
    {
        public Image Icon { get; set; }
        public Image HotIcon { get; set; }

        public event EventHandler Click;

        public void Button_Click(object sender, EventArgs e)
        {
            if (Click != null) { Click(this, e); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ButtonIcons
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ButtonIcons()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GALVOTRO.ButtonIcons", typeof(ButtonIcons).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap about_24
        {
            get
            {
                object obj = ResourceManager.GetObject("about_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap about_32
        {
            get
            {
                object obj = ResourceManager.GetObject("about_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap help_24
        {
            get
            {
                object obj = ResourceManager.GetObject("help_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap help_32
        {
            get
            {
                object obj = ResourceManager.GetObject("help_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap help_hollow_16
        {
            get
            {
                object obj = ResourceManager.GetObject("help_hollow_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap home_24
        {
            get
            {
                object obj = ResourceManager.GetObject("home_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap info_hollow_16
        {
            get
            {
                object obj = ResourceManager.GetObject("info_hollow_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap menu_hamburger_24
        {
            get
            {
                object obj = ResourceManager.GetObject("menu_hamburger_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap menu_hamburger_32
        {
            get
            {
                object obj = ResourceManager.GetObject("menu_hamburger_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap settings_gear_24
        {
            get
            {
                object obj = ResourceManager.GetObject("settings_gear_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap settings_gear_32
        {
            get
            {
                object obj = ResourceManager.GetObject("settings_gear_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }

}
