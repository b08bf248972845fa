using System.Drawing;
using System.Windows.Forms;

namespace SYVANEX.WinForms {
    /// <summary>
    /// Holder of <see cref="System.Windows.Forms.Form" /> position and size.
    /// All properties are initialized with default values.
    /// </summary>
    public class FormPlacementData {
        /// <summary>
        /// A Width of 0 means nothing has been stored yet, and FormPlacementSaver then skips
        /// restoring.
        /// </summary>
        public FormWindowState WindowState { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>
        /// Bounds, Location and Size are rebuilt on every read, so they always reflect the current
        /// fields.
        /// </summary>
        public Rectangle Bounds { get { return new Rectangle(X, Y, Width, Height); } }
        public Point Location { get { return new Point(X, Y); } }
        public Size Size { get { return new Size(Width, Height); } }
    }
}
