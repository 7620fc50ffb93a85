using System;
using System.Drawing;
using System.Windows.Forms;

namespace NBSCLib
{
    /// <summary>
    /// The face of a vector scope: its circle and the two colour-difference axes, scaled to the
    /// control's size.
    /// </summary>
    public class ScopeControl_VectorScope : Control, IScope
    {
        public ScopeControl_VectorScope()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.Black;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The circle fills the smaller side, less a small border.
            float cx = ClientSize.Width / 2f, cy = ClientSize.Height / 2f;
            float r = Math.Min(cx, cy) * 0.9f;
            using (Pen p = new Pen(Color.Green))
            {
                e.Graphics.DrawEllipse(p, cx - r, cy - r, r * 2, r * 2);
                e.Graphics.DrawLine(p, cx - r, cy, cx + r, cy);
                e.Graphics.DrawLine(p, cx, cy - r, cx, cy + r);
            }
        }
    }
}
