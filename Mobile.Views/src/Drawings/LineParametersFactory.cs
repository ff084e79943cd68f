using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.Views.Drawings
{
    /// <summary>
    /// Line parameters from a drawing's (or level's) own color, width and dash.
    /// </summary>
    public class LineParametersFactory : Mobile.ViewModels.Chart.Panels.Drawings.ILineParametersFactory
    {
        public LineParameters CreateFromDrawing(IUIThreadDrawing drawing)
        {
            return new LineParameters(drawing.Argb, drawing.LineWidth, drawing.LineDash);
        }

        public LineParameters CreateFromDrawingLevel(UIThreadDrawingLevel level)
        {
            return new LineParameters(level.Argb, level.LineWidth, level.LineDash);
        }

        /// <summary>A pivot line keeps the drawing's color and dash at the thinnest width.</summary>
        public LineParameters CreateForPivotLine(IUIThreadDrawing drawing)
        {
            return new LineParameters(drawing.Argb, 1, drawing.LineDash);
        }
    }
}
