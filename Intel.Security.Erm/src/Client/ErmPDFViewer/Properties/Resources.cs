/*
 * Supplies every toolbar image as a fresh blank 16 by 16 bitmap, built on each read, with no image
 * data behind any of them.
 */
using System.Drawing;

namespace Intel.Security.Erm.Client.ErmPDFViewer.Properties
{
    /// <summary>
    /// The toolbar images: blank placeholders of the toolbar's size.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each getter calls Blank again, so two reads of the same property give two distinct
        /// Bitmap objects, and each one belongs to its caller to dispose.
        /// </summary>
        internal static Bitmap New { get { return Blank(); } }
        internal static Bitmap Open { get { return Blank(); } }
        internal static Bitmap Save { get { return Blank(); } }
        internal static Bitmap Print { get { return Blank(); } }
        internal static Bitmap Cut { get { return Blank(); } }
        internal static Bitmap Copy { get { return Blank(); } }
        internal static Bitmap Paste { get { return Blank(); } }
        internal static Bitmap Undo { get { return Blank(); } }
        internal static Bitmap Redo { get { return Blank(); } }
        internal static Bitmap Find { get { return Blank(); } }
        internal static Bitmap ZoomSize { get { return Blank(); } }
        internal static Bitmap ZoomPage { get { return Blank(); } }
        internal static Bitmap ZoomWidth { get { return Blank(); } }
        internal static Bitmap ZoomIn { get { return Blank(); } }
        internal static Bitmap ZoomOut { get { return Blank(); } }
        /// <summary>
        /// The tool images follow the same rule as the command images above, and none of them is
        /// cached or shared.
        /// </summary>
        internal static Bitmap ToolNone { get { return Blank(); } }
        internal static Bitmap ToolSelectText { get { return Blank(); } }
        internal static Bitmap ToolSubSelect { get { return Blank(); } }
        internal static Bitmap ToolSelectGraphic { get { return Blank(); } }
        internal static Bitmap ToolText { get { return Blank(); } }
        internal static Bitmap ToolTextAnnotation { get { return Blank(); } }
        internal static Bitmap ToolPen { get { return Blank(); } }
        internal static Bitmap ToolEllipse { get { return Blank(); } }
        internal static Bitmap ToolAttachAnnotation { get { return Blank(); } }
        internal static Bitmap ToolImage { get { return Blank(); } }
        internal static Bitmap ToolLink { get { return Blank(); } }

        private static Bitmap Blank()
        {
            // This Bitmap constructor uses the 32-bit ARGB pixel format.
            return new Bitmap(16, 16);
        }
    }
}
