/*
 * Builds a new UI-thread rendering model repository from the given filter, drawing repository and
 * rendering model service on each call. The result is already subscribed to the drawing
 * repository's add and remove events, but it loads existing drawings only once Initialize is
 * called.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    [Export(InstanceKind.NewInstance, typeof(IUIThreadRenderingModelRepositoryFactory))]
    public sealed class UIThreadRenderingModelRepositoryFactory : IUIThreadRenderingModelRepositoryFactory
    {
        public IUIThreadRenderingModelRepository Create(IDrawingRenderingModelFilter drawingRenderingModelFilter, IUIThreadDrawingRepository drawingRepository, IRenderingModelService renderingModelService)
        {
            return new UIThreadRenderingModelRepository(drawingRenderingModelFilter, drawingRepository, renderingModelService);
        }
    }
}
