/*
 * Creates a drawings controller from a drawings view, a sized view, the panel context and a
 * rendering model filter.
 */
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IDrawingsControllerFactory {
        IDrawingsController Create(IDrawingsView drawingsView, IViewWithSize viewWithSize, IPanelContext panelContext, IDrawingRenderingModelFilter drawingRenderingModelFilter);
    }
}
