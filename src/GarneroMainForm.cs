using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MIVITIX_Logging;

namespace GALVOTRO
{
    /// <summary>
    /// Borderless main window laid out as title bar, sidebar, banner and views area, with its own
    /// edge resizing.
    /// </summary>
    public class GarneroMainForm : Form
    {
        public GarneroMainForm()
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.None;

            // Calculate form's borders dimensions from system parameters
            _verticalBorderSize = SystemInformation.FrameBorderSize.Width * SystemInformation.BorderMultiplierFactor;
            _horizontalBorderSize = SystemInformation.FrameBorderSize.Height * SystemInformation.BorderMultiplierFactor;
            Log.Verbose(String.Format("GarneroMainForm horizontalBorder={0}, verticalBorder={1} ", _horizontalBorderSize,
                _verticalBorderSize), 1);

            DoubleBuffered = true;                              // TRUE : Avoids flickering
            SetStyle(ControlStyles.ResizeRedraw, true);         // TRUE : Invalidates entire surface after resize
            MinimumSize = new Size(115, 50);

            // Must run before any child is sized, since it fixes MaximumSize for the screen the
            // form is on.
            InitializeMaxFormSize();                    // Calculate MaximumSize and MaximizedBounds

            // The title bar receives the form itself.
            TitleBar = new GarneroTitleBar(this);
            Controls.Add(TitleBar);

            Sidebar = new GarneroSidebar();
            Controls.Add(Sidebar);

            ViewsArea = new GarneroViewsArea();
            Controls.Add(ViewsArea);

            Banner = new GarneroBanner();
            Controls.Add(Banner);
            Banner.BringToFront();                      // Overlays the views area's top edge
        }

        // Must be visible to Debug and to create Dialogs with same attributes
        public GarneroTitleBar TitleBar { get; private set; }
        public GarneroSidebar Sidebar { get; private set; }
        public GarneroViewsArea ViewsArea { get; private set; }
        public GarneroBanner Banner { get; private set; }


        // NON-PUBLIC

        private bool _stickyWindowRestored;
        private int _verticalBorderSize;        // Left and Right Borders
        private int _horizontalBorderSize;      // Top and Bottom Borders
        private bool _bottomBanner;
        private IContainer components;

        private void GarneroForm_Load(object sender, EventArgs e)
        {
            // Bounds are taken again on Load because the form may now sit on another screen or
            // have been restored from a sticky edge.
            MaximizedBounds = GarneroTitleBar.RefreshMaxFormSize(this);     // Recalculates on resize (Sticky restore, etc.)
            TitleBar.RefreshMaxRestoreIcon();                           // Refresh Maximize/Restore icon and tooltip

            // Sticky Edge -- force Icon to restore (after Parent has been assigned)
            _stickyWindowRestored = true;

            Log.Verbose(String.Format("GarneroForm_Load: Form width={0}, height={1}", Width, Height), 1);
            Log.Verbose(String.Format("GarneroForm_Load: Client width={0}, height={1}", ClientRectangle.Width, ClientRectangle.Height), 1);
            BackColor = Theme.Current.FormBGC;          // Required for Corner Mask
            // Order matters: sidebar and banner read the title bar height, and the views area and
            // banner read the sidebar position and width.
            InitializeTitleBar();
            InitializeSideBar();
            InitializeBanner(); // NOTE : Must be after InitializeSideBar()
            InitializeViewsArea();
        }

        private void InitializeTitleBar()
        {
            // Children are inset by the border sizes on every side so the strips the resize
            // hit-test uses stay free of child controls.
            TitleBar.Location = new Point(_verticalBorderSize, _horizontalBorderSize);
            TitleBar.Width = Width - (_verticalBorderSize * 2);
            TitleBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Log.Verbose(String.Format("GarneroForm TitleBar width={0}, height={1}", TitleBar.Width, TitleBar.Height), 1);
        }

       private void InitializeSideBar()
        {
            // Sidebar starts below the title bar and spans to the bottom inset.
            int y = TitleBar.Height + _horizontalBorderSize;
            Sidebar.Location = new Point(_verticalBorderSize, y);
            Sidebar.Width = 46;
            Sidebar.Height = ClientRectangle.Height - y - _horizontalBorderSize;
            Sidebar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            Log.Verbose(String.Format("GarneroForm SideBar: width={0}, height={1}", Sidebar.Width, Sidebar.Height), 1);
            Sidebar.BackColor = Theme.Current.SidebarBGC;
        }

        private void InitializeViewsArea()
        {
            // Views area leaves one vertical border gap after the sidebar; with sidebar at x=4 and
            // width 46, and border 4, x = 54.
            int x = Sidebar.Location.X + Sidebar.Width + _verticalBorderSize;
            int y = Sidebar.Location.Y;
            ViewsArea.Location = new Point(x, y);
            ViewsArea.Width = ClientRectangle.Width - x - _verticalBorderSize;
            ViewsArea.Height = ClientRectangle.Height - y - _horizontalBorderSize;
            ViewsArea.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Log.Verbose(String.Format("GarneroForm ViewsArea: width={0}, height={1}", ViewsArea.Width, ViewsArea.Height), 1);
            ViewsArea.BackColor = Theme.Current.Layer1BGC;
        }

        /// <summary>
        /// Placed at the views area's top-left so it overlays the views area's top edge rather than
        /// pushing it down.
        /// </summary>
        private void InitializeBanner()
        {
            int x = Sidebar.Location.X + Sidebar.Width + _verticalBorderSize;
            int y = Sidebar.Location.Y;
            Banner.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // Usually on Top
            if (_bottomBanner)
            {
                y = Height - Banner.Height - _horizontalBorderSize;
                Banner.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }

            Banner.Location = new Point(x, y);
            // Width uses the form Width rather than ClientRectangle; these coincide only because
            // the form has no border.
            Banner.Width = Width - x - _verticalBorderSize;
            Log.Verbose(String.Format("GarneroForm Banner: width={0}, height={1}", Banner.Width, Banner.Height), 1);
            Banner.BackColor = Theme.Current.BannerBGC;
        }

        private void InitializeMaxFormSize()
        {
            // WorkArea property returns the working area for the display that has the most of the GarneroMainForm on it
            // ClientSize is unnecessary because our Form has no borders / the whole area is client area
            Size maxFormSize = Screen.FromControl(this).WorkingArea.Size;
            Rectangle maxBounds = Screen.FromControl(this).WorkingArea;

            // Adjust for Windows 7 Taskbar Auto-Hide
            // If TaskBar is hidden -- by default our MaximizedBounds (including StickyEdge) equal the screen size
            // If TaskBar is visible -- by default our MaximizedBounds equal the screen size minus its height
            //  -- Neither Size nor Location are impacted if TaskBar is Hidden -- Size AND Location are impacted if TaskBar is Visible
            //  -- We compensate for Hidden TaskBar by adjusting size and Location ourselves
            WindowsTaskbar taskbar = new WindowsTaskbar();
            if (taskbar.AutoHide)
            {
                // Shrinking by 4 and shifting by 2 leaves a 2px strip on each side of the working
                // area.
                maxFormSize = new Size(maxFormSize.Width-4, maxFormSize.Height-4);
                maxBounds = new Rectangle(maxBounds.X+2, maxBounds.Y+2, maxFormSize.Width, maxFormSize.Height);
            }

            // Restrict Form to WorkArea, so we don't get Sticky Resize/AeroSnap when we don't want it
            MaximumSize = maxFormSize;                                                      // Prevent AeroSnap / Sticky Resize

            // Fix Sticky Edges to Working Area --- account for Windows Taskbar sitting on the edges
            MaximizedBounds = maxBounds;
        }

        // NOTES on Frameless, Docked Forms:
        //
        //      http://stackoverflow.com/questions/1592876/make-a-borderless-form-movable
        //      http://stackoverflow.com/questions/2928048/frameless-resizable-windows-forms-form
        //      http://social.msdn.microsoft.com/Forums/en-US/winforms/thread/5285f158-8d80-4cd6-883a-dcb8e57c2e36
        //
        //http://www.codeproject.com/Tips/1026730/Realizing-Chrome-Frameless-Window-using-Winform
        //  -- CodeProject example only supports Top and Left, is missing essential logic

        // ---------------------------------------------------------------------
        // BORDER RESIZING LOGIC
        //
        // Because our Form Border Style is set to None, Windows loses all response to mouse clicks on the Form's exterior edge
        // The following regions compensate for that, so we still have the ability to resize our borderless window
        // This style is less similar to VS2013 Resize Mode, and more similar to Chrome's Frameless Window Resize Mode

        // Windows API Constants
        private const int HTLEFT = 10, HTRIGHT = 11, HTTOP = 12, HTTOPLEFT = 13, HTTOPRIGHT = 14, HTBOTTOM = 15, HTBOTTOMLEFT = 16, HTBOTTOMRIGHT = 17;
        /// <summary>
        /// Resize grip depth in pixels along every edge of the client area.
        /// </summary>
        private const int gripperSize = 10;

        // TitleBar, Banner and ContentPanel regions will capture cursor events
        // Top, Left, Bottom & Right regions will capture resize
        // Corner regions will capture resize in both dimensions
        private Rectangle TopArea { get { return new Rectangle(0, 0, this.ClientSize.Width, gripperSize); } }
        private Rectangle LeftArea { get { return new Rectangle(0, 0, gripperSize, this.ClientSize.Height); } }
        private Rectangle BottomArea { get { return new Rectangle(0, this.ClientSize.Height - gripperSize, this.ClientSize.Width, gripperSize); } }
        private Rectangle RightArea { get { return new Rectangle(this.ClientSize.Width - gripperSize, 0, gripperSize, this.ClientSize.Height); } }

        private Rectangle TopLeftArea { get { return new Rectangle(0, 0, gripperSize, gripperSize); } }
        private Rectangle TopRightArea { get { return new Rectangle(this.ClientSize.Width - gripperSize, 0, gripperSize, gripperSize); } }
        private Rectangle BottomLeftArea { get { return new Rectangle(0, this.ClientSize.Height - gripperSize, gripperSize, gripperSize); } }
        private Rectangle BottomRightArea { get { return new Rectangle(this.ClientSize.Width - gripperSize, this.ClientSize.Height - gripperSize, gripperSize, gripperSize); } }

        // ---------------------------------------------------------------------
        // Handling of Windows API Message codes
        // ---------------------------------------------------------------------
        protected override void WndProc(ref Message message)
        {
            // Invoke the original (default) WndProc that we just overrode so the form functions correctly
            base.WndProc(ref message);

            // When maximized (due to sticky edge) do not allow bounding edge RESIZE events to occur
            // This ensures that RESIZE cursors are displayed correctly
            if (WindowState == FormWindowState.Maximized)
            {
                // Returning before the hit-test keeps a maximized window from showing resize
                // cursors or being resized from its edges.
                return;
            }

            // Message Types Enumerated: https://msdn.microsoft.com/en-US/library/windows/desktop/dd145584.aspx
            // NCHITTEST : determines what is under the cursor - in this case our custom gripper regions
            if (message.Msg == 0x84)
            {
                // Convert cursor's mouse coordinates from screen coordinate space to client's coordinate space
                Point cursor = this.PointToClient(Cursor.Position);

                // Determine if cursor is in a gripper region, and what thats region corresponds to
                // MSG Result Enumerated for NC Hit Tests : https://msdn.microsoft.com/en-us/library/windows/desktop/ms645618(v=vs.85).aspx
                if (TopLeftArea.Contains(cursor))
                {
                    // This code represents the Top Left gripper
                    message.Result = new IntPtr(HTTOPLEFT);
                    // Corners are tested before edges because each corner square also lies inside
                    // two edge strips; reversing the order would lose diagonal resizing.
                    return;
                }
                else if (TopRightArea.Contains(cursor))
                {
                    // This code represents the Top Right gripper
                    message.Result = new IntPtr(HTTOPRIGHT);
                    return;
                }
                else if (BottomLeftArea.Contains(cursor))
                {
                    // This code represents the Bottom Left gripper
                    message.Result = new IntPtr(HTBOTTOMLEFT);
                    return;
                }
                else if (BottomRightArea.Contains(cursor))
                {
                    // This code represents the Bottom Right gripper
                    message.Result = new IntPtr(HTBOTTOMRIGHT);
                    return;
                }
                else if (TopArea.Contains(cursor))
                {
                    // This code represents the Top gripper
                    message.Result = new IntPtr(HTTOP);
                    return;
                }
                else if (LeftArea.Contains(cursor))
                {
                    // This code represents the Left gripper
                    message.Result = new IntPtr(HTLEFT);
                    return;
                }
                else if (RightArea.Contains(cursor))
                {
                    // This code represents the Right gripper
                    message.Result = new IntPtr(HTRIGHT);
                    return;
                }
                else if (BottomArea.Contains(cursor))
                {
                    // This code represents the Bottom gripper
                    message.Result = new IntPtr(HTBOTTOM);
                    // Points outside every strip keep the result the default WndProc gave, so
                    // children and client area behave normally.
                    return;
                }
            }
        }

        // -----------------------------------------------------
        // BORDER RENDERING LOGIC
        //
        // This method draws the Form's top border and, when maximized, its right and bottom margins.

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // Draw top border in Brand1 Color
            using (SolidBrush b = new SolidBrush(Theme.Current.BrandColor1))
            {
                // The top border strip's height is the vertical (left/right) border size, not the
                // horizontal one.
                e.Graphics.FillRectangle(b, new Rectangle(0, 0, Width, _verticalBorderSize));
            }

            // Draw Right margin when Form is Maximized
            if (WindowState == FormWindowState.Maximized)
            {
                using (SolidBrush b = new SolidBrush(Theme.Current.Layer1BGC))
                {
                    // Right margin
                    int width = Width - _verticalBorderSize;
                    // Right margin starts below the title bar so it does not paint over it.
                    int height = TitleBar.Height + _horizontalBorderSize;
                    e.Graphics.FillRectangle(b, new Rectangle(width, height, _verticalBorderSize, Height));

                    // Bottom margin
                    width = Sidebar.Width + (_verticalBorderSize*2);
                    height = Height - _horizontalBorderSize;
                    e.Graphics.FillRectangle(b, new Rectangle(width, height, Width - (Sidebar.Width + _verticalBorderSize), _horizontalBorderSize));
                }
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
            ClientSize = new Size(800, 450);
            Name = "GarneroForm";
            Text = "GarneroForm";
            Load += GarneroForm_Load;
            ResumeLayout(false);
        }
    }
}
