/*
 * Builds an IDrawingSynchronizationService from a filter, the main-thread and UI-thread
 * repositories, and a main-thread drawing update service, all four supplied on each call.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IDrawingSynchronizationServiceFactory
    {
        IDrawingSynchronizationService Create(IDrawingForUIThreadFilter filter, IMainThreadDrawingRepository mainThreadRepository, IUIThreadDrawingRepository uiThreadRepository, IUpdateMainThreadDrawingService updateMainThreadDrawingService);
    }
}
