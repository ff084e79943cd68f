/*
 * Turns one UI-thread text drawing into the TextParameters value that describes it.
 */
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    public interface ITextParametersFactory
    {
        TextParameters CreateFromDrawing(IUIThreadText drawing);
    }
}
