using System.Drawing;
using System.Windows.Forms;

namespace SYVANEX.WinForms {
    /// <summary>
    /// Helper class that saves and restores position and size of a form.
    /// It handles changes of primary monitor resulting in detachment of a form from the visible area of screen.
    /// We suppose the form is given an opportunity to resize itself to make its Width and Height valid.
    /// </summary>
    public class FormPlacementSaver {
        public FormPlacementSaver(Form form, FormPlacementData data, bool locationOnly = false) {
            this.form = form;
            this.data = data;
            this.locationOnly = locationOnly;
            // The saver must be created before the form's Load fires, or the stored placement is
            // never applied.
            form.Load += new System.EventHandler(Form_Load);
            form.FormClosing += new System.Windows.Forms.FormClosingEventHandler(Form_FormClosing);
        }

        private void Form_Load(object? sender, System.EventArgs e) {
            Load();
        }

        /// <summary>
        /// Restores position and size from stored values.
        /// </summary>
        private void Load() {
            // Check if we have never stored anything yet
            if (data.Width == 0) return;

            // We don't want to restore a form to minimized state
            if (data.WindowState == FormWindowState.Minimized)
                data.WindowState = FormWindowState.Normal;

            // Ensure the form fits inside the working area
            var rect = data.Bounds;
            // FromRectangle falls back to the nearest screen, so a window stored on a removed
            // monitor is moved onto an existing one.
            var area = Screen.FromRectangle(rect).WorkingArea;
            // The window is first moved up to fit. Only if it is taller than the area is its top
            // pinned and its height cut. Example: area 0..1040, Y 900, Height 1200 gives Y -160,
            // then Y 0 and Height 1040.
            var delta = area.Bottom - rect.Bottom;
            if (delta < 0) data.Y += delta;
            if (data.Y < area.Top) {
                data.Y = area.Top;
                delta = area.Bottom - (data.Y + data.Height);
                if (delta < 0) data.Height += delta;
            }
            // rect is the original rectangle, which the vertical pass leaves valid for X and
            // Width.
            delta = area.Right - rect.Right;
            if (delta < 0) data.X += delta;
            if (data.X < area.Left) {
                data.X = area.Left;
                delta = area.Right - (data.X + data.Width);
                if (delta < 0) data.Width += delta;
            }

            // Apply properties
            form.Location = data.Location;
            // In location-only mode the stored size is ignored, but it still gates restoring and
            // clamps the location.
            if (!locationOnly)
                form.Size = data.Size;
            // The state is applied after Location and Size, so a maximized form restores to the
            // saved normal bounds.
            form.WindowState = data.WindowState;
        }

        private void Form_FormClosing(object? sender, FormClosingEventArgs e) {
            Save();
        }

        /// <summary>
        /// Saves position and size to the storage. Called when the form is about to be closed.
        /// </summary>
        private void Save() {
            data.WindowState = form.WindowState;
            // When maximized or minimized, Bounds describe that state, so RestoreBounds supplies
            // the normal rectangle.
            Rectangle rect = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            data.X = rect.X;
            data.Y = rect.Y;
            data.Width = rect.Width;
            data.Height = rect.Height;
        }

        /// <summary>
        /// The form to manage
        /// </summary>
        private Form form;

        /// <summary>
        /// The information record to use
        /// </summary>
        private FormPlacementData data;

        /// <summary>
        /// Determines if the form placement is restored only. This is useful for forms that need a different size
        /// when they are showing and modal
        /// </summary>
        private bool locationOnly;
    }
}
