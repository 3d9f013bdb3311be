/*
 * Draws the owning form's title and holds the buttons that close, maximize/restore and minimize
 * that form. Each button is created only if the form's MaximizeBox and MinimizeBox allow it.
 * Dragging with the left button moves the form by the distance the mouse has moved, measured from
 * where it was pressed. Both the maximize button and a double-click go through ToggleMaximize,
 * which caps the form's size to its screen before maximizing it. Handlers on the form's
 * TextChanged and Resize events keep the drawn title and the max/restore icon up to date. The bar
 * owns its icon list and disposes it with itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GALVOTRO.Properties;

namespace GALVOTRO
{
    /// <summary>
    /// Title strip of a borderless form: its title, minimize, maximize/restore and close buttons.
    /// Dragging it moves the form and a double-click maximizes or restores it, in managed code.
    /// </summary>
    public class GarneroTitleBar : UserControl
    {
        public GarneroTitleBar(Form form)
        {
            _form = form;
            // The bar is exactly as tall as a button, so the buttons fill its height.
            Height = _buttonHeight;
            BackColor = Theme.Current.TitleBarBGC;
            DoubleBuffered = true;

            // The order of the Add calls below must match CloseIndex, MinimizeIndex, MaximizeIndex
            // and RestoreIndex, since the buttons pick their icons by those numbers.
            _buttonIconImageList = new ImageList
            {
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(16, 16)
            };
            _buttonIconImageList.Images.Add(Resources.close_16, Color.Transparent);
            _buttonIconImageList.Images.Add(Resources.minimize_16, Color.Transparent);
            _buttonIconImageList.Images.Add(Resources.maximize_16, Color.Transparent);
            _buttonIconImageList.Images.Add(Resources.restore_16, Color.Transparent);

            // Buttons are placed from the right edge; their anchor keeps them there as the bar
            // is widened.
            var x = Width - _buttonWidth;
            Controls.Add(CreateButton("closeButton", x, CloseIndex, (s, e) => _form.Close()));
            // Without a maximize button _maxRestoreButton stays null, and RefreshMaxRestoreIcon
            // then does nothing.
            if (form.MaximizeBox)
            {
                x -= _buttonWidth;
                _maxRestoreButton = CreateButton("maxRestoreButton", x, MaximizeIndex, (s, e) => ToggleMaximize());
                Controls.Add(_maxRestoreButton);
            }
            if (form.MinimizeBox)
            {
                x -= _buttonWidth;
                Controls.Add(CreateButton("minimizeButton", x, MinimizeIndex, (s, e) => _form.WindowState = FormWindowState.Minimized));
            }
            // Matches the icon to a form that is already maximized when the bar is made.
            RefreshMaxRestoreIcon();

            form.TextChanged += (s, e) => Invalidate();
            // Resize also fires when the window state changes by other means, so the icon keeps
            // up.
            form.Resize += (s, e) => RefreshMaxRestoreIcon();
        }

        /// <summary>
        /// The restore icon and tooltip while the form is maximized, else the maximize ones.
        /// </summary>
        public void RefreshMaxRestoreIcon()
        {
            // The form has no maximize button.
            if (_maxRestoreButton == null)
            {
                return;
            }
            var maximized = _form.WindowState == FormWindowState.Maximized;
            _maxRestoreButton.ImageIndex = maximized ? RestoreIndex : MaximizeIndex;
            _toolTip.SetToolTip(_maxRestoreButton, maximized ? "Restore" : "Maximize");
        }

        /// <summary>
        /// Restricts the form to the working area of its screen, less a 2px strip on each side
        /// where the taskbar auto-hides, and returns the bounds it should take when maximized.
        /// </summary>
        public static Rectangle RefreshMaxFormSize(Form form)
        {
            // The working area leaves out a visible taskbar. An auto-hidden taskbar takes no
            // space, so the area is inset by 2px on each side, e.g. 1920x1040 at (0,0) becomes
            // 1916x1036 at (2,2).
            Rectangle maxBounds = Screen.FromControl(form).WorkingArea;
            if (new WindowsTaskbar().AutoHide)
            {
                maxBounds.Inflate(-2, -2);
            }
            // The maximized form cannot grow past this size.
            form.MaximumSize = maxBounds.Size;
            return maxBounds;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The text starts 10px in. Its rectangle runs to the bar's right edge, underneath the
            // child buttons.
            var textRect = new Rectangle(_textX, 0, Width - _textX, Height);
            TextRenderer.DrawText(e.Graphics, _form.Text, Theme.Current.TitleBarFont, textRect, Theme.Current.TitleBarTC,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Both positions are in screen coordinates, which stay fixed as the form moves. Client
            // coordinates would shift with every move.
            _dragStart = MousePosition;
            _formStart = _form.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                var position = MousePosition;
                // Pressed at (500,300) with the form at (100,50), a mouse now at (530,310) moves
                // the form to (130,60).
                _form.Location = new Point(_formStart.X + position.X - _dragStart.X, _formStart.Y + position.Y - _dragStart.Y);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ToggleMaximize();
        }

        private void ToggleMaximize()
        {
            if (_form.WindowState == FormWindowState.Maximized)
            {
                _form.WindowState = FormWindowState.Normal;
            }
            else
            {
                // The cap is worked out again on each maximize, since the form may now be on a
                // different screen.
                RefreshMaxFormSize(_form);
                _form.WindowState = FormWindowState.Maximized;
            }
            RefreshMaxRestoreIcon();
        }

        private GarneroButton CreateButton(string name, int x, int index, EventHandler clickHandler)
        {
            // Anchored top-right so that the button keeps its distance from the bar's right edge.
            // Its icon comes from the shared image list.
            var button = new GarneroButton()
            {
                GarneroButtonGroup = GarneroButtonGroup.TitleBar,
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Location = new Point(x, 0),
                Name = name,
                Size = new Size(_buttonWidth, _buttonHeight),
                ImageList = _buttonIconImageList,
                ImageIndex = index,
                UseVisualStyleBackColor = true
            };
            button.Click += clickHandler;
            return button;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The image list was created by the bar, so the bar disposes it.
                _buttonIconImageList.Dispose();
            }
            base.Dispose(disposing);
        }

        private const int CloseIndex = 0, MinimizeIndex = 1, MaximizeIndex = 2, RestoreIndex = 3;
        private const int _buttonHeight = 32;
        private const int _buttonWidth = 46;
        private const int _textX = 10;

        private readonly Form _form;
        private readonly GarneroButton _maxRestoreButton;
        private readonly ToolTip _toolTip = new ToolTip();
        private Point _dragStart;
        private Point _formStart;
        private readonly ImageList _buttonIconImageList;
    }
}
