/*
 * Builds a demo form that puts the library's combo box, time box, placement saver and about box to
 * work together, and starts it behind a splash screen. Main shows the about box as a splash, pumps
 * messages once so it can paint, then builds the main form and closes the splash when that form is
 * first shown. Field initializers run before the constructor body, so the controls and placement
 * data already exist when the constructor lays them out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYVANEX.WinForms.Example {
    /// <summary>
    /// Example program: every control of the library at work on one form.
    /// </summary>
    public class MainForm : Form {
        public MainForm() {
            Text = "SYVANEX.WinForms example";
            ClientSize = new Size(360, 84);
            comboBox.SetBounds(12, 12, 240, 23);
            // The combo box takes recentTexts as its saved list, so the two seeded searches become
            // its items.
            comboBox.SaveableList = recentTexts;
            pushButton.SetBounds(264, 11, 84, 25);
            pushButton.Text = "Push";
            // Each click pushes the typed text to the front of the combo box's list.
            pushButton.Click += (sender, e) => comboBox.PushToMRUList();
            timeBox.SetBounds(12, 48, 80, 23);
            timeBox.TimeSpan = new TimeSpan(0, 25, 0);
            aboutButton.SetBounds(264, 47, 84, 25);
            aboutButton.Text = "About";
            aboutButton.Click += AboutButton_Click;
            Controls.AddRange(new Control[] { comboBox, pushButton, timeBox, aboutButton });
            // The saver is not kept in a field; it is created only for its effect on this form and
            // the placement data.
            new FormPlacementSaver(this, placement);
        }

        private void AboutButton_Click(object? sender, EventArgs e) {
            using (var aboutBox = new AboutBoxBase()) {
                // locationOnly keeps the about box's own size and applies just its position, and
                // aboutPlacement is a field, so that position carries over between openings.
                new FormPlacementSaver(aboutBox, aboutPlacement, locationOnly: true);
                aboutBox.ShowDialog(this);
            }
        }

        [STAThread]
        private static void Main() {
            Application.EnableVisualStyles();
            var splash = new AboutBoxBase();
            splash.ShowAsSplash();
            // Lets the splash paint before the main form's constructor runs.
            Application.DoEvents();
            var mainForm = new MainForm();
            // The splash stays up until the main form first appears.
            mainForm.Shown += (sender, e) => splash.Close();
            Application.Run(mainForm);
        }

        private readonly MRUComboBox comboBox = new MRUComboBox();
        private readonly MRUBindingList<string> recentTexts = new MRUBindingList<string> { "first search", "second search" };
        private readonly Button pushButton = new Button();
        private readonly TimeSpanTextBox timeBox = new TimeSpanTextBox();
        private readonly Button aboutButton = new Button();
        private readonly FormPlacementData placement = new FormPlacementData();
        private readonly FormPlacementData aboutPlacement = new FormPlacementData();
    }
}
