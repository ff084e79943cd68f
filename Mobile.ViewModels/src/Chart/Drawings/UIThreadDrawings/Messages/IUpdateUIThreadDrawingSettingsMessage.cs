namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages
{
    /// <summary>
    /// Базовый интерфейс сообщения об обновлении настроек рисунка
    /// </summary>
    public interface IUpdateUIThreadDrawingSettingsMessage
    {
        /// <summary>
        /// Concrete settings messages extend this interface with their type's settings.
        /// </summary>
        string DrawingId { get; }
    }
}
