/*
 * Empty marker over IDrawingTypeMessageHandler that identifies the equidistant price channel
 * handler.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    public interface IEquidistantPriceChannelMessageStrategy : IDrawingTypeMessageHandler
    {
    }
}
