/*
 * One time-zone level: line and text shapes, a read-only percentage and a settable visibility
 * flag.
 */
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones {

    public interface IFibonacciTimezonesLevelRenderingModel {
        ILineShape LineShape { get; }
        ITextShape TextShape { get; }

        double Percentage { get; }

        bool IsVisible { get; set; }
    }
}
