/*
 * Empty marker over IDrawingTypeMessageHandler that identifies the horizontal line handler type.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    public interface IHorizontalLineMessageStrategy : IDrawingTypeMessageHandler
    {
    }
}
