/*
 * Decides whether a UI-thread drawing matches, returning true or false.
 */
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IDrawingRenderingModelFilter {
        bool Matches(IUIThreadDrawing uiThreadDrawing);
    }
}
