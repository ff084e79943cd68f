/*
 * DrawingModified carries the same controller and rendering model types that NotifyDrawingMoved
 * takes.
 */
using System;
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadDrawingSynchronizationService
    {
        void NotifyDrawingMoved(IDrawingsController sender, IRenderingModel renderingModel);
        event Action<IDrawingsController, IRenderingModel> DrawingModified;
    }
}
