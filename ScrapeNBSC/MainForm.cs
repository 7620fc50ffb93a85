/*
 * Shows the processor's preview in a window. Every 100 ms the timer has the processor draw into
 * this window's handle and client rectangle with its first argument false. Each paint does the
 * same with it true, so a resize redraws at once.
 */
using ScrapeNBSC.classes;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScrapeNBSC
{
    /// <summary>
    /// Shows the processor's preview of the frame and its Y, I and Q pictures.
    /// </summary>
    public class MainForm : Form
    {
        private VideoProcessor processor;
        private Timer timer = new Timer { Interval = 100 };

        public MainForm(VideoProcessor processor)
        {
            this.processor = processor;
            Text = "ScrapeNBSC";
            ClientSize = new Size(384, 144);
            ResizeRedraw = true;
            timer.Tick += (s, e) => processor.Preview(false, Handle, ClientRectangle);
            timer.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            processor.Preview(true, Handle, ClientRectangle);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposed here so the ticks stop with the form.
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
