using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GALVOTRO
{
    public class GarneroMessageBox : GarneroForm
    {
        public static DialogResult Show(string message)
        {
            return Show(null, message, "");
        }

        public static DialogResult Show(IWin32Window parent, string message)
        {
            return Show(parent,
                        message,
                        "",
                        _defaultButtonOption,
                        _defaultIcon,
                        _defaultSelectedButton);
        }

        public static DialogResult Show(string message, string title)
        {
            return Show(null, message, title);
        }

        public static DialogResult Show(IWin32Window parent, string message, string title)
        {
            return Show(parent,
                        message,
                        title,
                        _defaultButtonOption,
                        _defaultIcon,
                        _defaultSelectedButton);
        }

        public static DialogResult Show(string message, string title, MessageBoxButtons buttons)
        {
            return Show(null, message, title, buttons);
        }

        public static DialogResult Show(IWin32Window parent, string message, string title, MessageBoxButtons buttons)
        {
            return Show(parent,
                        message,
                        title,
                        buttons,
                        _defaultIcon,
                        _defaultSelectedButton);
        }

        public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, message, title, buttons, icon);
        }

        public static DialogResult Show(IWin32Window parent, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(parent,
                        message,
                        title,
                        buttons,
                        icon,
                        _defaultSelectedButton);
        }

        public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(null, message, title, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window parent, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            TrySetForegroundWindow(parent);

            using (GarneroMessageBox messageBox = new GarneroMessageBox(title, message, buttons, icon, defaultButton))
            {
                return (parent == null
                                ? messageBox.ShowDialog()
                                : messageBox.ShowDialog(parent));
            }
        }

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd); 

        public static DialogResult Ask(IWin32Window parent, string question)
        {
            return Ask(parent, question, "", "", _defaultQuestionButtonOption, _defaultQuestionIcon, _defaultSelectedButton);
        }

        public static DialogResult Ask(IWin32Window parent, string question, string title)
        {
            return Ask(parent, question, title, "", _defaultQuestionButtonOption, _defaultQuestionIcon, _defaultSelectedButton);
        }

        public static DialogResult Ask(IWin32Window parent, string question, string title, string preamble)
        {
            return Ask(parent, question, title, preamble, _defaultQuestionButtonOption, _defaultQuestionIcon, _defaultSelectedButton);
        }

        public static DialogResult Ask(IWin32Window parent, string question, string title, string preamble, MessageBoxButtons buttons)
        {
            return Ask(parent, question, title, preamble, buttons, _defaultQuestionIcon, _defaultSelectedButton);
        }

        public static DialogResult Ask(IWin32Window parent, string question, string title, string preamble, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Ask(parent, question, title, preamble, buttons, icon, _defaultSelectedButton);
        }

        public static DialogResult Ask(IWin32Window parent, string question, string title, string preamble, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            string message = MakeText(preamble, question);
            return Show(parent, message, title, buttons, icon, defaultButton);
        }

        public static DialogResult Ask(IWin32Window parent, string question, string title, string preamble, string button1Text, string button2Text)
        {
            return Ask(parent, question, title, preamble, button1Text, button2Text, "", _defaultQuestionButtonOption, _defaultQuestionIcon, _defaultSelectedButton);
        }

        public static DialogResult Ask(IWin32Window parent, string question, string title, string preamble, string button1Text, string button2Text, string button3Text)
        {
            return Ask(parent, question, title, preamble, button1Text, button2Text, button3Text, MessageBoxButtons.YesNoCancel, _defaultQuestionIcon, _defaultSelectedButton);
        }

        public static DialogResult Ask(IWin32Window parent, string question, string title, string preamble,
                                       string button1Text, string button2Text, string button3Text,
                                       MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            TrySetForegroundWindow(parent);

            string message = MakeText(preamble, question);
            using (GarneroMessageBox messageBox = new GarneroMessageBox(title, message, buttons, icon, defaultButton, button1Text, button2Text, button3Text))
            {
                return (parent == null
                                ? messageBox.ShowDialog()
                                : messageBox.ShowDialog(parent));
            }
        }

        #region Private members

        private GarneroMessageBox(string title, string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            InitializeComponent();

            _icon = icon;
            if (_icon == MessageBoxIcon.None)
            {
                iconPictureBox.Visible = false;
                messageLabel.Location = new Point(iconPictureBox.Location.X, messageLabel.Location.Y);
            }

            _buttonsVerticalOffset = centreButton.Location.Y - messageLabel.Location.Y - _margin;

            SetTitle(title);
            SetMessage(message);
            SetButtons(buttons, defaultButton);
        }

        private GarneroMessageBox(string title, string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,
                string button1Text, string button2Text, string button3Text)
            : this(title, message, buttons, icon, defaultButton)
        {
            CustomizeButtonsText(button1Text, button2Text, button3Text);
        }

        private static string MakeText(string preamble, string question)
        {
            if (String.IsNullOrEmpty(preamble))
            {
                return question;
            }
            else
            {
                return string.Format("{0}{1}{1}{2}", preamble, Environment.NewLine, question);
            }
        }

        private void SetTitle(string title)
        {
            Text = title;
        }

        private void SetMessage(string message)
        {
            messageLabel.Text = _labelEscapes.Replace(message, "&&");
        }

        private void SetButtons(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            switch (buttons)
            {
                case MessageBoxButtons.YesNoCancel:
                    _buttonCount = 3;
                    leftButton.Text = "Yes";
                    leftButton.DialogResult = DialogResult.Yes;
                    centreButton.Text = "No";
                    centreButton.DialogResult = DialogResult.No;
                    rightButton.Text = "Cancel";
                    rightButton.DialogResult = DialogResult.Cancel;
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    _buttonCount = 3;
                    leftButton.Text = "Abort";
                    leftButton.DialogResult = DialogResult.Abort;
                    centreButton.Text = "Retry";
                    centreButton.DialogResult = DialogResult.Retry;
                    rightButton.Text = "Ignore";
                    rightButton.DialogResult = DialogResult.Ignore;
                    break;
                case MessageBoxButtons.OKCancel:
                    _buttonCount = 2;
                    centreButton.Text = "OK";
                    centreButton.DialogResult = DialogResult.OK;
                    rightButton.Text = "Cancel";
                    rightButton.DialogResult = DialogResult.Cancel;
                    break;
                case MessageBoxButtons.YesNo:
                    _buttonCount = 2;
                    centreButton.Text = "Yes";
                    centreButton.DialogResult = DialogResult.Yes;
                    rightButton.Text = "No";
                    rightButton.DialogResult = DialogResult.No;
                    break;
                case MessageBoxButtons.OK:
                    _buttonCount = 1;
                    rightButton.Text = "OK";
                    rightButton.DialogResult = DialogResult.OK;
                    break;
                default:
                    throw new NotSupportedException("The specified button option is not supported by GarneroMessageBox.");
            }

            ShowSelectButtons(defaultButton);
        }

        private void CustomizeButtonsText(string text1, string text2, string text3)
        {
            switch (_buttonCount)
            {
                case 1:
                    if (!String.IsNullOrEmpty(text1))
                    {
                        rightButton.Text = text1;
                    }
                    break;
                case 2:
                    if (!String.IsNullOrEmpty(text1))
                    {
                        centreButton.Text = text1;
                    }
                    
                    if (!String.IsNullOrEmpty(text2))
                    {
                        rightButton.Text = text2;
                    }
                    break;
                case 3:
                default:
                    if (!String.IsNullOrEmpty(text1))
                    {
                        leftButton.Text = text1;
                    }
                    
                    if (!String.IsNullOrEmpty(text2))
                    {
                        centreButton.Text = text2;
                    }
                    
                    if (!String.IsNullOrEmpty(text3))
                    {
                        rightButton.Text = text3;
                    }
                    break;
            }
        }

        private void ShowSelectButtons(MessageBoxDefaultButton defaultButton)
        {
            if (_buttonCount == 3)
            {
                // Selected button: Left, Centre or Right
                switch (defaultButton)
                {
                    case MessageBoxDefaultButton.Button2:
                        centreButton.Select();
                        break;
                    case MessageBoxDefaultButton.Button3:
                        rightButton.Select();
                        break;
                    default:
                        leftButton.Select();
                        break;
                }
            }
            else if (_buttonCount == 2)
            {
                leftButton.Visible = false;

                // Selected button: Centre or Right
                if (defaultButton == MessageBoxDefaultButton.Button2)
                {
                    rightButton.Select();
                }
                else
                {
                    centreButton.Select();
                }
            }
            else
            {
                leftButton.Visible = false;
                centreButton.Visible = false;
                rightButton.Select();
            }
        }

        private static Icon GetIcon(MessageBoxIcon messageBoxIcon)
        {
            switch (messageBoxIcon)
            {
                case MessageBoxIcon.Hand:
                    return SystemIcons.Error;
                case MessageBoxIcon.Exclamation:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Asterisk:
                    return SystemIcons.Information;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.None:
                default:
                    return null;
            }
        }

        private bool IsSingleLine()
        {
            Size size = TextRenderer.MeasureText("Short text", messageLabel.Font);
            return TextRenderer.MeasureText(messageLabel.Text, messageLabel.Font).Height == size.Height;
        }

        private void FitMessage()
        {
            int minWidth = 260;
            int buttonSep = 5;
            int buttonTotalWidth = _buttonCount * (rightButton.Width + buttonSep);
            int requiredWidth = messageLabel.Location.X + Math.Max(messageLabel.Width, buttonTotalWidth) + _margin;
            if (requiredWidth > minWidth)
            {
                Width = requiredWidth;
            }

            if (messageLabel.Height > _buttonsVerticalOffset)
            {
                Height += messageLabel.Height - _buttonsVerticalOffset;
            }

            if (IsSingleLine())
            {
                int y = messageLabel.Location.Y + (iconPictureBox.Height - messageLabel.Height) / 2;
                messageLabel.Location = new Point(messageLabel.Location.X, y);
            }
        }

        private static void TrySetForegroundWindow(IWin32Window window)
        {
            try
            {
                if (window != null)
                {
                    Form form = Control.FromHandle(window.Handle) as Form;
                    if (form != null)
                    {
                        SetForegroundWindow(form.Handle);
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        private void GarneroMessageBox_Load(object sender, EventArgs e)
        {
            if (_icon != MessageBoxIcon.None)
            {
                SetPictureBoxIcon(iconPictureBox, GetIcon(_icon));
            }
            FitMessage();
        }

        private const MessageBoxButtons _defaultButtonOption = MessageBoxButtons.OK;
        private const MessageBoxIcon _defaultIcon = MessageBoxIcon.None;
        private const MessageBoxButtons _defaultQuestionButtonOption = MessageBoxButtons.YesNo;
        private const MessageBoxIcon _defaultQuestionIcon = MessageBoxIcon.Question;
        private const MessageBoxDefaultButton _defaultSelectedButton = MessageBoxDefaultButton.Button1;

        private static Regex _labelEscapes = new Regex("&");

        private MessageBoxIcon _icon;
        private int _buttonCount;
        private int _buttonsVerticalOffset;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.messageLabel = new GALVOTRO.GarneroLabel();
            this.centreButton = new GALVOTRO.GarneroButton();
            this.rightButton = new GALVOTRO.GarneroButton();
            this.leftButton = new GALVOTRO.GarneroButton();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.iconPictureBox.Location = new System.Drawing.Point(_margin, 39);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.iconPictureBox.TabIndex = 0;
            this.iconPictureBox.TabStop = false;
            // 
            // messageLabel
            // 
            this.messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messageLabel.AutoSize = true;
            this.messageLabel.BackColor = System.Drawing.Color.Transparent;
            this.messageLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.messageLabel.ForeColor = System.Drawing.Color.Black;
            this.messageLabel.Location = new System.Drawing.Point(56, 39);
            this.messageLabel.MaximumSize = new System.Drawing.Size(475, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(171, 15);
            this.messageLabel.TabIndex = 3;
            this.messageLabel.Text = "Message goes here (auto-sizes)\r\n";
            // 
            // centreButton
            // 
            this.centreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.centreButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.centreButton.IsSelected = false;
            this.centreButton.Location = new System.Drawing.Point(94, 87);
            this.centreButton.Name = "centreButton";
            this.centreButton.GarneroButtonGroup = GALVOTRO.GarneroButtonGroup.Secondary;
            this.centreButton.Size = new System.Drawing.Size(75, 23);
            this.centreButton.TabIndex = 2;
            this.centreButton.Text = "&Yes";
            this.centreButton.UseVisualStyleBackColor = true;
            // 
            // rightButton
            // 
            this.rightButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rightButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.rightButton.IsSelected = false;
            this.rightButton.Location = new System.Drawing.Point(174, 87);
            this.rightButton.Name = "rightButton";
            this.rightButton.GarneroButtonGroup = GALVOTRO.GarneroButtonGroup.Secondary;
            this.rightButton.Size = new System.Drawing.Size(75, 23);
            this.rightButton.TabIndex = 3;
            this.rightButton.Text = "No";
            this.rightButton.UseVisualStyleBackColor = true;
            // 
            // leftButton
            // 
            this.leftButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.leftButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.leftButton.IsSelected = false;
            this.leftButton.Location = new System.Drawing.Point(14, 87);
            this.leftButton.Name = "leftButton";
            this.leftButton.GarneroButtonGroup = GALVOTRO.GarneroButtonGroup.Secondary;
            this.leftButton.Size = new System.Drawing.Size(75, 23);
            this.leftButton.TabIndex = 1;
            this.leftButton.Text = "Optional";
            this.leftButton.UseVisualStyleBackColor = true;
            // 
            // GarneroMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.rightButton;
            this.ClientSize = new System.Drawing.Size(260, 122);
            this.Controls.Add(this.leftButton);
            this.Controls.Add(this.centreButton);
            this.Controls.Add(this.rightButton);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.iconPictureBox);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GarneroMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Title goes here";
            this.Load += new System.EventHandler(this.GarneroMessageBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private const int _margin = 15;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private GALVOTRO.GarneroLabel messageLabel;
        private GALVOTRO.GarneroButton centreButton;
        private GALVOTRO.GarneroButton rightButton;
        private GALVOTRO.GarneroButton leftButton;

    }
}
