using System;

namespace ConfigAp.ui.handle
{
    /// <summary>
    /// The screen's scaling as a matrix: M11 and M22 are the horizontal and vertical factors
    /// against 96 dpi (1.5 at 144 dpi).
    /// </summary>
    public static class SclaeForm
    {
        public static System.Windows.Media.Matrix Scale()
        {
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                return new System.Windows.Media.Matrix(g.DpiX / 96.0, 0, 0, g.DpiY / 96.0, 0, 0);
            }
        }
    }
}
