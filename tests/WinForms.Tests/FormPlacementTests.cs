/*
 * Checks the placement saver against a FormPlacementData: closing a form stores its bounds and
 * window state, and a later form given the same data takes those bounds. Every test creates the
 * saver before Show and reads the form only after Show. The cases cover restoring only the
 * location, a minimized state coming back as Normal, data never saved leaving the form untouched,
 * and saved bounds moved and shrunk to fit the primary screen's working area.
 */
using System.Drawing;
using System.Windows.Forms;
using SYVANEX.WinForms;
using Xunit;

namespace SYVANEX.WinForms.Tests {
    public class FormPlacementTests {
        [Fact]
        public void ClosingSavesAndLoadingRestoresPlacement() {
            var data = new FormPlacementData();
            using (var form = new Form()) {
                // The saver is attached before Show, so it is in place for the Close that writes
                // into data.
                new FormPlacementSaver(form, data);
                form.Show();
                form.Bounds = new Rectangle(120, 80, 400, 300);
                form.Close();
            }
            Assert.Equal(new Rectangle(120, 80, 400, 300), data.Bounds);
            Assert.Equal(FormWindowState.Normal, data.WindowState);

            // The same data, now filled, is applied to a fresh form.
            using (var form = new Form()) {
                new FormPlacementSaver(form, data);
                form.Show();
                Assert.Equal(new Rectangle(120, 80, 400, 300), form.Bounds);
            }
            using (var form = new Form { Size = new Size(250, 150) }) {
                // With locationOnly the form keeps its own 250 by 150 size and takes only the
                // saved 120, 80 position.
                new FormPlacementSaver(form, data, locationOnly: true);
                form.Show();
                Assert.Equal(new Rectangle(120, 80, 250, 150), form.Bounds);
            }
        }

        [Fact]
        public void MinimizedComesBackNormal() {
            // Data as it would read had a minimized window been saved.
            var data = new FormPlacementData { X = 50, Y = 60, Width = 300, Height = 200, WindowState = FormWindowState.Minimized };
            using (var form = new Form()) {
                new FormPlacementSaver(form, data);
                form.Show();
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                // Xvfb keeps a form Normal whatever it is told: the applied data shows the rule.
                Assert.Equal(FormWindowState.Normal, data.WindowState);
                // The saved location is still applied while the state is changed to Normal.
                Assert.Equal(new Point(50, 60), form.Location);
            }
        }

        [Fact]
        public void NeverSavedDataLeavesFormAlone() {
            // Manual start position makes these bounds stick, so any change would come from the
            // saver.
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(30, 40, 320, 240) }) {
                new FormPlacementSaver(form, new FormPlacementData());
                form.Show();
                Assert.Equal(new Rectangle(30, 40, 320, 240), form.Bounds);
            }
        }

        [Fact]
        public void PlacementBeyondWorkingAreaIsPulledInsideAndShrunk() {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // The saved window starts 100 pixels left of the right edge and 50 above the bottom,
            // so at 400 by 300 it would spill past both.
            var data = new FormPlacementData { X = area.Right - 100, Y = area.Bottom - 50, Width = 400, Height = 300 };
            using (var form = new Form()) {
                new FormPlacementSaver(form, data);
                form.Show();
                // The size is kept and the window is moved back until its right and bottom edges
                // meet the working area's.
                Assert.Equal(new Rectangle(area.Right - 400, area.Bottom - 300, 400, 300), form.Bounds);
            }

            // .ci/run puts the working area's Left and Top past 0, as a taskbar on the left and top would
            data = new FormPlacementData { X = area.Left - 20, Y = area.Top - 20, Width = 400, Height = 300 };
            using (var form = new Form()) {
                new FormPlacementSaver(form, data);
                form.Show();
                // Bounds starting 20 pixels above and left of the area are moved to its top-left
                // corner.
                Assert.Equal(new Rectangle(area.Left, area.Top, 400, 300), form.Bounds);
            }

            // A window larger than the area in both directions is shrunk to the area itself, which
            // also fixes its position.
            data = new FormPlacementData { X = 100, Y = 100, Width = area.Width + 300, Height = area.Height + 200 };
            using (var form = new Form()) {
                new FormPlacementSaver(form, data);
                form.Show();
                Assert.Equal(area, form.Bounds);
            }
        }
    }
}
