using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarleRel
{
    /// <summary>
    /// A Button clipped to the ellipse that fits its bounds.
    /// </summary>
    public class RoundButton : Button
    {
        protected override void OnResize(EventArgs e)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(0, 0, Width, Height);
                Region = new Region(path);
            }
            base.OnResize(e);
        }
    }
}
