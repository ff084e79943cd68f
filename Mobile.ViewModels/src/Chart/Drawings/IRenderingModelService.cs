/*
 * Creates rendering models asynchronously with cancellation, and updates existing models from a
 * UI-thread drawing: their settings, pixel coordinates and selection.
 */
using Core.Tools.Cancellation;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IRenderingModelService {
        /// <summary>
        /// The only asynchronous, cancellable member; the update methods return synchronously.
        /// </summary>
        Task<IRenderingModel> CreateRenderingModelAsync(IUIThreadDrawing drawing, IPublicCancellationToken cancellationToken);

        void UpdateRenderingModelSettings(IRenderingModel renderingModel, IUIThreadDrawing drawing);

        void UpdateRenderingModelPixelCoordinatesFromUIThreadDrawing(IRenderingModel renderingModel, IUIThreadDrawing uiThreadDrawing);

        void UpdateRenderingModelSelection(IRenderingModel selectedRenderingModel, IUIThreadDrawing uiThreadDrawing);
    }
}
