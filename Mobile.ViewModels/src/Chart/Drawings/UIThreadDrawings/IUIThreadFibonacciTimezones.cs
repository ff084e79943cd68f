/*
 * UI-thread Fibonacci timezones with levels, two points and opacity; none of the members it
 * declares is settable.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadFibonacciTimezones : IUIThreadDrawing
    {
        UIThreadDrawingLevel[] Levels { get; }

        IPoint StartPoint { get; }

        IPoint EndPoint { get; }

        int OpacityPercent { get; }
    }
}
