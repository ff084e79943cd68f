/*
 * Predicate over IMainThreadDrawing; the synchronization service factory takes one as its filter.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IDrawingForUIThreadFilter
    {
        bool Matches(IMainThreadDrawing drawing);
    }
}
