/*
 * Sets the dark theme with one brand colour and builds a main window holding two views. It then
 * runs the window until it is closed. The sidebar buttons are added in the form's Load handler,
 * and each one shows an existing view instance or a message box. HomeView lays out one of each
 * themed control at fixed positions. Its handlers act on the form passed in: the form owns the
 * message boxes and the banner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GALVOTRO;

namespace GarneroExample
{
    /// <summary>
    /// The library's one short example: a themed main window whose sidebar switches between two
    /// views, and a Home view holding each themed control.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for dialogs and COM-based features such
        /// as the clipboard.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Themed controls read Theme.Current while they are built (GarneroTitleBar does so in
            // its constructor), so the theme must be set before any form or view is created.
            Theme.Initialize(DefaultTheme.Dark, Color.FromArgb(0, 122, 204));
            var form = new GarneroMainForm { Text = "GALVOTRO example" };
            // The home view keeps the form so that its message boxes and banner have an owner.
            var home = new HomeView(form);
            var settings = new SettingsView();
            // The sidebar has its final size once the form has laid itself out on Load.
            form.Load += (s, e) =>
            {
                // Each click shows the same view instance, so a view keeps its state, such as the
                // chosen colour, when the user switches views.
                form.Sidebar.AddButtonToTop(GarneroSidebarCommonButton.Home).Click += (b, a) => form.ViewsArea.Show(home);
                form.Sidebar.AddButtonToTop(GarneroSidebarCommonButton.Settings).Click += (b, a) => form.ViewsArea.Show(settings);
                form.Sidebar.AddButtonToBottom(GarneroSidebarCommonButton.Help).Click += (b, a) =>
                    GarneroMessageBox.Show(form, "Pick a view in the sidebar.", "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Home is the view shown first, before any sidebar button is pressed.
                form.ViewsArea.Show(home);
            };
            // Blocks, pumping messages, until the form closes.
            Application.Run(form);
        }
    }

    /// <summary>
    /// Home view: a labelled combo box with an embedded check button, a checkbox, a link, a group
    /// box holding a list, and a button that asks a question and reports the answer in the banner.
    /// </summary>
    public class HomeView : UserControl, IGarneroView
    {
        public HomeView(GarneroMainForm form)
        {
            var comboBox = new GarneroComboBox { Label = "Colour", Location = new Point(20, 40), Width = 300 };
            comboBox.Items.AddRange(new object[] { "Red", "Green", "Blue" });
            // The definition describes a button that the combo box embeds inside itself, and its
            // Click is raised when that button is pressed.
            var check = new GarneroButtonDefinition();
            check.Click += (s, e) =>
            {
                // With nothing selected the combo box shows its error icon and message. A later
                // press with an item selected takes the error away.
                if (comboBox.SelectedItem == null) comboBox.SetError("Pick a colour first");
                else comboBox.ClearError();
            };
            comboBox.AddButton(check);

            // The group box's top at 160 leaves room for the link at 130. The list inside is
            // placed relative to the group box, not the view.
            var groupBox = new GarneroGroupBox { Text = "Recent", Location = new Point(20, 160), Size = new Size(300, 110) };
            var listBox = new GarneroListBoxSimple { Location = new Point(10, 20), Size = new Size(280, 80) };
            listBox.Items.AddRange(new object[] { "First", "Second", "Third" });
            groupBox.Controls.Add(listBox);

            var link = new GarneroLinkLabel { Text = "Open the help", Location = new Point(20, 130), AutoSize = true };
            link.LinkClicked += (s, e) => GarneroMessageBox.Show(form, "The link was clicked.", "Link");

            // At y=285 the button sits just below the group box, which ends at 160+110=270.
            var ask = new GarneroButton { Text = "Ask", Location = new Point(20, 285), Size = new Size(100, 30) };
            ask.Click += (s, e) =>
            {
                var answer = GarneroMessageBox.Ask(form, "Proceed?", "Question");
                // The answer is turned into text by the string concatenation.
                form.Banner.Show(new GarneroBannerParams(GarneroBannerLevel.Info, "You answered " + answer));
            };

            Controls.Add(new GarneroLabel { Text = "Home", Location = new Point(20, 12), AutoSize = true });
            Controls.Add(comboBox);
            Controls.Add(new GarneroCheckBox { Text = "Remember the choice", Location = new Point(20, 100), AutoSize = true });
            Controls.Add(link);
            Controls.Add(groupBox);
            Controls.Add(ask);
        }
    }

    /// <summary>
    /// Placeholder view holding only its heading.
    /// </summary>
    public class SettingsView : UserControl, IGarneroView
    {
        public SettingsView()
        {
            Controls.Add(new GarneroLabel { Text = "Settings", Location = new Point(20, 12), AutoSize = true });
        }
    }
}
