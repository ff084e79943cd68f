using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// Strategy applied on the UI-thread side, covering create, settings and points messages for
    /// one drawing.
    /// </summary>
    public interface IDrawingMessageHandler
    {
        /// <summary>
        /// Создает рисунок
        /// </summary>
        /// <param name="message"></param>
        IUIThreadDrawing Create(ICreateDrawingMessage message);
      

        /// <summary>
        /// Применяет настройки из UI потока к рисунку
        /// </summary>
        /// <param name="message"></param>
        void UpdateSettings(IUIThreadDrawing drawing, IUpdateUIThreadDrawingSettingsMessage message);

        /// <summary>
        /// Применяет точки из UI потока к рисунку
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="message"></param>
        void UpdatePoints(IUIThreadDrawing drawing, IUpdateUIThreadDrawingPointsMessage message);
    }
}
