using System.ComponentModel;
using System.Windows.Forms;
using MIVITIX_Logging;

namespace GALVOTRO
{
    public class GarneroViewsArea : System.Windows.Forms.UserControl
    {
        public GarneroViewsArea()
        {
            InitializeComponent();
        }

        public void Show(IGarneroView view)
        {
            var control = view as Control;

            if (control.Size != this.Size)
            {
                Log.Verbose(string.Format("ViewsArea Show: changing view from {0}x{1} to {2}x{3}",
                                control.Size.Width, control.Size.Height,
                                this.Size.Width, this.Size.Height), 1);
                control.Size = this.Size;
            }

            if (control.Dock != DockStyle.Fill)
            {
                control.Dock = DockStyle.Fill;
            }

            if (!this.Controls.Contains(control))
            {
                this.Controls.Add(control);
            }

            control.BringToFront();

            if (_currentView != null)
            {
                _currentView.Visible = false;
            }
            _currentView = control;
            _currentView.Visible = true;
        }

        public void HideView()
        {
            if (_currentView != null)
            {
                _currentView.Visible = false;
            }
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

        private IContainer components;
        private Control _currentView;
    }

    /// <summary>
    /// Implemented by the library's caller on each view it shows; Show casts it to Control.
    /// </summary>
    public interface IGarneroView
    {
    }
}
