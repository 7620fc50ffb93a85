using System.Drawing;

namespace NBSCLib
{
    /// <summary>
    /// The eight full colour bars side by side across the picture, from white to black.
    /// </summary>
    public class TestCardColorBars : ITestCard
    {
        private static readonly Color[] bars = {
            Color.White, Color.Yellow, Color.Cyan, Color.Lime, Color.Magenta, Color.Red, Color.Blue, Color.Black };

        public void Draw(Graphics g, RectangleF rect, bool wide, float aspect)
        {
            float w = rect.Width / bars.Length;
            for (int i = 0; i < bars.Length; i++)
                using (Brush b = new SolidBrush(bars[i]))
                    g.FillRectangle(b, rect.X + i * w, rect.Y, w, rect.Height);
        }
    }
}
