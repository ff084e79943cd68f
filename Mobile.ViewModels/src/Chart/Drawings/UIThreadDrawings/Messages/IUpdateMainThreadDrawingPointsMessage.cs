using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages
{
    /// <summary>
    /// Сообщение о необходимости обновить точки рисунка в отдельном потоке
    /// </summary>
    public interface IUpdateMainThreadDrawingPointsMessage
    {
        /// <summary>
        /// Identifies which worker-thread drawing receives the points.
        /// </summary>
        string DrawingId { get; }

        /// <summary>
        /// Carried so the receiver can pick the type-specific handler without a lookup first.
        /// </summary>
        UIThreadDrawingType DrawingType { get; }
    }
}
