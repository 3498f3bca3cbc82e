/*
 * Supplies each remote-model picture as a plain white 160x120 bitmap.
 */
using System.Drawing;

namespace PanelMaker.Properties
{
    /// <summary>The pictures of the remote models; blank placeholders.</summary>
    internal static class Resources
    {
        static Bitmap Blank()
        {
            Bitmap bmp = new Bitmap(160, 120);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
            }
            return bmp;
        }

        /// <summary>
        /// Every read builds a new bitmap, so each caller gets its own instance to use and dispose.
        /// </summary>
        internal static Bitmap BTORemocon { get { return Blank(); } }
        internal static Bitmap NandemoRemocon { get { return Blank(); } }
        internal static Bitmap TyoudaiRemocon { get { return Blank(); } }
    }
}
