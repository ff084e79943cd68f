using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// Per-drawing-type handler that both builds messages and applies them, in both directions
    /// between the worker and UI threads.
    /// </summary>
    public interface IDrawingTypeMessageHandler
    {
        /// <summary>
        /// Создает UI-рисунок по переданному сообщению
        /// </summary>
        /// <param name="message"></param>
        IUIThreadDrawing CreateDrawing(ICreateDrawingMessage message);

        /// <summary>
        /// Обновляет настройки рисунка
        /// </summary>
        void UpdateUIThreadDrawingSettings(IUIThreadDrawing uiThreadDrawing,  IUpdateUIThreadDrawingSettingsMessage message);

        /// <summary>
        /// Создает сообщение о создании рисунка
        /// </summary>
        /// <returns></returns>
        ICreateDrawingMessage NewCreateDrawingMessage(IMainThreadDrawing drawing);

        /// <summary>
        /// Создает сообщение об обновлении настроек
        /// </summary>
        /// <returns></returns>
        IUpdateUIThreadDrawingSettingsMessage NewUpdateUIThreadDrawingSettingsMessage(IMainThreadDrawing drawing);

        /// <summary>
        /// Создает сообщение об обновлении точек MainThreadDrawing
        /// </summary>
        /// <param name="drawing"></param>
        /// <returns></returns>
        IUpdateMainThreadDrawingPointsMessage NewUpdateMainThreadDrawingPointsMessage(IUIThreadDrawing drawing);

        /// <summary>
        /// Обновляет точки MainThreadDrawing
        /// </summary>
        void UpdateMainThreadDrawingPoints(IMainThreadDrawing drawing, IUpdateMainThreadDrawingPointsMessage message);

        /// <summary>
        /// Обновляет точки UIThreadDrawing
        /// </summary>
        /// <param name="message"></param>
        void UpdateUIThreadDrawingPoints(IUIThreadDrawing uiThreadDrawing, IUpdateUIThreadDrawingPointsMessage message);

        /// <summary>
        /// Создает сообщение об обновлении точек UIThreadDrawing
        /// </summary>
        /// <param name="mainThreadDrawing"></param>
        /// <returns></returns>
        IUpdateUIThreadDrawingPointsMessage NewUpdateUIThreadDrawingPointsMessage(IMainThreadDrawing mainThreadDrawing);
    }
}
