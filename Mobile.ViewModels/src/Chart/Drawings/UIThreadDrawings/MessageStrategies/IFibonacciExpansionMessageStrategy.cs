/*
 * Empty marker over IDrawingTypeMessageHandler that identifies the Fibonacci expansion handler
 * type.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    public interface IFibonacciExpansionMessageStrategy : IDrawingTypeMessageHandler
    {
    }
}
