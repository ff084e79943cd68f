using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages {
    /// <summary>
    /// Сообщение о необходимости обновить точки рисунка в UI-потоке
    /// </summary>
    public interface IUpdateUIThreadDrawingPointsMessage {
        /// <summary>
        /// Only the id is shared; concrete messages carry the points data for their own drawing
        /// type.
        /// </summary>
        string DrawingId { get; }
    }
}
