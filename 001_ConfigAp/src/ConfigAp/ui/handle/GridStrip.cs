using System.Drawing;
using System.Windows.Forms;

namespace ConfigAp.ui.handle
{
    public class GridStrip
    {
        /// <summary>
        /// Paints each menu item dark, the one under the mouse in the accent colour, so that the
        /// light item text stands out on the white menu.
        /// </summary>
        public class GridStripRenderer : ToolStripProfessionalRenderer
        {
            protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
            {
                Color back = e.Item.Selected ? Color.FromArgb(0x00, 0xc3, 0x93) : Color.FromArgb(0x40, 0x40, 0x40);
                using (SolidBrush brush = new SolidBrush(back))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
                }
            }
        }
    }
}
