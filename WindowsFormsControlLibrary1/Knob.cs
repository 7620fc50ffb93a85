/*
 * A rotary knob control that holds a position from 0 to 1 and draws it as a dial with tick marks
 * and an indicator dot. Mouse presses and drags turn the pointer's angle about the control's
 * center into a position, and the arrow, page and Home keys step or reset it. Every assignment to
 * Position goes through OnPositionChanged, which raises PropertyChanged for data binding,
 * repaints, then raises PositionChanged. Angles are radians measured clockwise from straight up,
 * and GetRadPoint and PointToRad convert between angles and points in that convention. Resize,
 * focus and enabled changes only trigger a repaint, since OnPaint reads all of them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WindowsFormsControlLibrary1
{
    public class Knob : Control, INotifyPropertyChanged
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fraction of the sweep from startAngle to endAngle; 0.5 maps to angle 0, straight up.
        /// </summary>
        private float position = 0.5f;
        /// <summary>
        /// Value restored by the Home key and by a double-click.
        /// </summary>
        private float defaultPosition = 0.5f;
        /// <summary>
        /// Step for the arrow keys; largeChange is the step for PageUp and PageDown.
        /// </summary>
        private float smallChange = 0.01f;
        private float largeChange = 0.1f;
        /// <summary>
        /// True between a mouse press and its release, so that moves only turn the knob while
        /// dragging.
        /// </summary>
        private bool mouseIsDown = false;
        /// <summary>
        /// Number of intervals between tick marks, so ticks + 1 marks are drawn; zero or less draws
        /// none.
        /// </summary>
        private int ticks = 10;

        // Control knob angles
        const float startAngle = -2.6f;
        /// <summary>
        /// The sweep is 5.2 radians, which leaves an unmarked gap at the bottom centered on π.
        /// </summary>
        const float endAngle = 2.6f;

        public Knob()
        {
          InitializeComponent();
          // OnPaint redraws the whole control on every Invalidate, so double buffering keeps
          // repeated repaints from flickering.
          DoubleBuffered = true;
        }


        protected override void Dispose(bool disposing)
        {
          if (disposing && (components != null))
          {
            components.Dispose();
          }
          base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
          base.OnPaint(pe);

          Graphics g = pe.Graphics;

          RectangleF client = ClientRectangle;
          PointF center = new PointF(client.X + client.Width / 2.0f,
                                     client.Y + client.Height / 2.0f);
          float radius;

          // The radius comes from the smaller side so that the round dial always fits inside the
          // client area.
          if (client.Width > client.Height)
            radius = client.Height / 2.0f;
          else
            radius = client.Width / 2.0f;

          // All sizes scale with the radius; radius 50 gives border 1.5, outerRadius 48.5, radiusO
          // 39.5, radiusI 36.5, radiusK 24.5 and knobr 6. Ticks run between radiusO and
          // outerRadius, outside the knob face of radius radiusI.
          float border = radius * 0.03f;
          float outerRadius = radius - border;
          float radiusO = outerRadius - border * 6;
          float radiusI = outerRadius - border * 8;
          float radiusK = radiusI - border * 8;
          float knobr = border * 4;
          // Each pen and brush sits in its own try/finally, so every GDI+ object created so far is
          // disposed even if a later step throws.
          Pen lightPen = new Pen(SystemColors.ButtonHighlight, border * 3);
          try
          {
            Pen darkPen = new Pen(SystemColors.ControlDark, border * 3);
            try
            {
                Pen outlinePen = new Pen(SystemColors.ControlText);
                try
                {
                    Pen tickPen = new Pen(SystemColors.ControlDarkDark, border * 2);
                    try
                    {
                        Brush backBrush = new SolidBrush(BackColor);
                        try
                        {
                            Brush darkBrush = new SolidBrush(SystemColors.ButtonShadow);
                            try
                            {
                                Brush knobBrush = new
                                  SolidBrush(SystemColors.ButtonFace);
                                try
                                {
                                    Brush focusBrush = new SolidBrush(Color.Red);
                                    try
                                    {
                                        Brush warmBrush = new
                                          SolidBrush(SystemColors.ControlText);
                                        try
                                        {
                                            RectangleF KnobRect = new
                                              RectangleF(center.X - radiusI,
                                                         center.Y - radiusI,
                                                         radiusI * 2, radiusI * 2);
                                            RectangleF BackRect = new
                                              RectangleF(KnobRect.X - border * 1.5f,
                                                         KnobRect.Y - border * 1.5f,
                                                         KnobRect.Width + border * 3,
                                                         KnobRect.Height + border *
                                                         3);

                                            // The shadow is the face shifted down and right by
                                            // four borders, and it is filled before the face so
                                            // that the face covers most of it.
                                            RectangleF ShadowRect = KnobRect;
                                            ShadowRect.X += border * 4;
                                            ShadowRect.Y += border * 4;

                                            g.FillEllipse(darkBrush, ShadowRect);
                                            g.DrawEllipse(outlinePen, ShadowRect);

                                            if (ticks > 0)
                                            {
                                                // With 10 ticks the step is 0.52 radians, giving
                                                // marks at -2.6, -2.08 and so on up to 2.6.
                                                float a = (endAngle - startAngle) /
                                                          ticks;
                                                float anga = startAngle;
                                                for (int i = 0; i <= ticks; i++)
                                                {
                                                    g.DrawLine(tickPen,
                                                               GetRadPoint(center,
                                                                          radiusO,
                                                                          anga),
                                                               GetRadPoint(center,
                                                                          outerRadius,
                                                                          anga));
                                                    anga += a;
                                                }
                                            }
                                            g.FillEllipse(knobBrush, KnobRect);

                                            // GDI+ arc angles are degrees clockwise from the
                                            // x-axis. Lighting the half from 140 to 320 and
                                            // shading the other half makes the face look raised,
                                            // and the indicator dot below swaps the two pens so it
                                            // looks sunken.
                                            g.DrawArc(lightPen, KnobRect, 140, 180);
                                            g.DrawArc(darkPen, KnobRect, 320, 180);
                                            g.DrawEllipse(outlinePen, BackRect);

                                            // The position maps linearly onto the sweep: 0 gives
                                            // -2.6, 0.25 gives -1.3 and 1 gives 2.6 radians.
                                            PointF ballpoint = GetRadPoint(center, radiusK,
                                                                           startAngle
                                                                           + position
                                                                           *
                                                                           (endAngle -
                                                                            startAngle));
                                            Brush ballbrush;
                                            // KnobRect is reused here as the bounding box of the
                                            // indicator dot, centered on ballpoint.
                                            KnobRect = new RectangleF(ballpoint.X -
                                                                      knobr,
                                                                      ballpoint.Y -
                                                                      knobr,
                                                                      knobr * 2,
                                                                      knobr * 2);
                                            // A disabled control shows the dot in the face color,
                                            // a focused one in red, and any other in the text
                                            // color.
                                            if (!Enabled)
                                                ballbrush = knobBrush;
                                            else if (Focused)
                                                ballbrush = focusBrush;
                                            else
                                                ballbrush = warmBrush;
                                            g.FillEllipse(ballbrush, KnobRect);
                                            g.DrawArc(darkPen, KnobRect, 140, 180);
                                            g.DrawArc(lightPen, KnobRect, 320, 180);
                                        }
                                        finally { warmBrush.Dispose(); }
                                    }
                                    finally { focusBrush.Dispose(); }
                                }
                                finally { knobBrush.Dispose(); }
                            }
                            finally { darkBrush.Dispose(); }
                        }
                        finally { backBrush.Dispose(); }
                    }
                    finally { tickPen.Dispose(); }
                }
                finally { outlinePen.Dispose(); }
            }
            finally { darkPen.Dispose(); }
          }
          finally { lightPen.Dispose(); }
        }

        /// <summary>
        /// Screen y grows downward, so the cosine is subtracted: o = 0 gives the point r above c,
        /// and o = π/2 gives the point r to the right.
        /// </summary>
        protected PointF GetRadPoint(PointF c, float r, float o)
        {
          return new PointF(c.X + r * (float)Math.Sin(o),
                            c.Y - r * (float)Math.Cos(o));
        }

        /// <summary>
        /// Inverts GetRadPoint and returns an angle from -π to π. A point directly right gives
        /// asin(1) = π/2, and a point down-left at 45° gives asin(-0.707) = -π/4, which becomes -π
        /// + π/4 = -3π/4.
        /// </summary>
        protected float PointToRad(PointF c, PointF p)
        {
          float xv = p.X - c.X;
          float yv = p.Y - c.Y;
          float h = (float)Math.Sqrt(xv * xv + yv * yv);
          // Asin only yields -π/2 to π/2, which covers the upper half. A point below the center is
          // mirrored into the lower half, so straight down gives asin(0) = 0, which becomes π.
          // The center itself has no direction and counts as straight up.
          float o = h == 0 ? 0 : (float)Math.Asin(xv / h);
          if (yv > 0)
            if (o < 0)
              o = -(float)Math.PI - o;
            else
              o = (float)Math.PI - o;
          return o;
        }


        /// <summary>
        /// Up and Right raise the position and Down and Left lower it. Each step goes through Lim,
        /// so PageUp at 0.95 gives 1.05, which is clamped to 1. Keys not listed go to the base
        /// handler.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
          switch (e.KeyCode)
          {
            case Keys.Home:
              Position = defaultPosition;
              break;

            case Keys.Up:
            case Keys.Right:
              Position = Lim(Position + smallChange);
              break;
            case Keys.Left:
            case Keys.Down:
              Position = Lim(Position - smallChange);
              break;
            case Keys.PageUp:
              Position = Lim(Position + largeChange);
              break;
            case Keys.PageDown:
              Position = Lim(Position - largeChange);
              break;
            default:
              base.OnKeyDown(e);
              break;
          }
        }

        /// <summary>
        /// Arrow keys are normally handled as dialog navigation before OnKeyDown runs. While
        /// focused, this routes them to OnKeyDown and returns true to mark them handled, so they
        /// turn the knob instead of moving focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
          if (Focused)
            switch (keyData)
            {
              case Keys.Up:
              case Keys.Down:
              case Keys.Left:
              case Keys.Right:
                {
                  KeyEventArgs k = new KeyEventArgs(keyData);
                  OnKeyDown(k);
                  return true;
                }
              default:
                break;
            }
          return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
          base.OnKeyPress(e);
        }

        /// <summary>
        /// Runs on every assignment, even when the value is unchanged, so a drag raises both events
        /// on each mouse move.
        /// </summary>
        protected void OnPositionChanged()
        {
          OnPropertyChanged("Position");
          Invalidate();
          if (PositionChanged != null)
            PositionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Clamps to the range 0 to 1.
        /// </summary>
        protected float Lim(float p)
        {
          if (p < 0)
            return 0;
          else if (p > 1)
            return 1;
          return p;
        }

        /// <summary>
        /// Reads the live cursor position through Control.MousePosition instead of the event
        /// arguments, converts it to client coordinates and returns its angle about the client
        /// center.
        /// </summary>
        protected float MouseO()
        {
          Point p = PointToClient(Control.MousePosition);
          PointF cp = new PointF(p.X, p.Y);
          Rectangle r = ClientRectangle;
          PointF c = new PointF(r.X + ClientRectangle.Width / 2.0f,
                                ClientRectangle.Y + ClientRectangle.Height / 2.0f);
          return PointToRad(c, cp);
        }

        /// <summary>
        /// Turns an angle into a position and clamps it, so angles in the bottom gap snap to an
        /// end: 2.9 gives 5.5 / 5.2 ≈ 1.06, which becomes 1, and -2.9 becomes 0.
        /// </summary>
        protected float OToPos(float o)
        {
          return Lim((o - startAngle) / (endAngle - startAngle));
        }

        protected override void OnClick(EventArgs e)
        {
          base.OnClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
          base.OnMouseDown(e);
          mouseIsDown = true;
          // A press jumps the knob straight to the pointer's angle. Taking focus lets the keys
          // work afterward and turns the indicator red.
          Position = OToPos(MouseO());
          Focus();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
          base.OnMouseMove(e);
          // Without a press in progress, hovering leaves the position alone.
          if (mouseIsDown)
            Position = OToPos(MouseO());
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
          base.OnMouseUp(e);
          // The release applies the final pointer angle and then ends the drag.
          if (mouseIsDown)
            Position = OToPos(MouseO());
          mouseIsDown = false;
        }


        protected override void OnDoubleClick(EventArgs e)
        {
          base.OnDoubleClick(e);
          // Clearing mouseIsDown means no move or release turns the knob again until the next
          // press.
          Position = defaultPosition;
          mouseIsDown = false;
        }

        /// <summary>
        /// Notifies binding clients that the named property changed.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
          if (PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setter stores the value as given and always notifies. The keyboard and mouse paths
        /// clamp through Lim before assigning.
        /// </summary>
        [Bindable(true)]
        public float Position
        {
          get { return position; }
          set
          {
            position = value;
            OnPositionChanged();
          }
        }

        public event EventHandler PositionChanged;

        protected override void OnResize(EventArgs e)
        {
          base.OnResize(e);
          Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
          base.OnGotFocus(e);
          Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
          base.OnLostFocus(e);
          Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
          base.OnEnabledChanged(e);
          Invalidate();
        }

    }
}
