/*
 * Creates a rendering model repository from a drawing filter, a UI-thread drawing repository and a
 * rendering model service.
 */
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IUIThreadRenderingModelRepositoryFactory {
        IUIThreadRenderingModelRepository Create(IDrawingRenderingModelFilter drawingRenderingModelFilter, IUIThreadDrawingRepository drawingRepository, IRenderingModelService renderingModelService);
    }
}
