/*
 * Builds LineParameters for drawings in three ways: from a whole UI-thread drawing, from one
 * drawing level, or for a drawing's pivot line.
 */
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    public interface ILineParametersFactory
    {
        LineParameters CreateFromDrawing(IUIThreadDrawing drawing);
        LineParameters CreateFromDrawingLevel(UIThreadDrawingLevel level);
        LineParameters CreateForPivotLine(IUIThreadDrawing drawing);
    }
}
