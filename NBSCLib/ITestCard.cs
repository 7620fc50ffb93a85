using System.Drawing;

namespace NBSCLib
{
    /// <summary>
    /// A test picture that draws itself into the frame's rectangle.
    /// </summary>
    public interface ITestCard
    {
        void Draw(Graphics g, RectangleF rect, bool wide, float aspect);
    }
}
