using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// Picks the type-specific handler, so each UIThreadDrawingType needs a registered handler
    /// before its messages can be processed.
    /// </summary>
    public interface IMessageHandlerProvider
    {
        /// <summary>
        /// Поставщик обработчика сообщений, использующих данный тип объекта
        /// </summary>
        /// <param name="drawingType"></param>
        IDrawingTypeMessageHandler GetHandler(UIThreadDrawingType drawingType);
    }
}
