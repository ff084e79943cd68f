/*
 * Saved style of one drawing type; a new instance defaults to solid dash 0, width 1, a fresh
 * colour and opacity 0.
 */
using Mobile.Domain.Persistence;

namespace Mobile.Domain.Drawings
{
    public class DrawingParametersMemento
    {
        public DrawingParametersMemento()
        {
            LineDash = 0;
            LineWidth = 1;
            Color = new ColorMemento();
        }

        public int LineDash { get; set; }
        public int LineWidth { get; set; }
        public ColorMemento Color { get; set; }
        public int Opacity { get; set; }
    }
}
