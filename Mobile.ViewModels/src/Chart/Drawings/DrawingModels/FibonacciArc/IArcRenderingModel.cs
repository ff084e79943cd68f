using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc {

    /// <summary>
    /// One Fibonacci arc level: arc and text shapes, a read-only percentage and a settable
    /// visibility flag.
    /// </summary>
    public interface IArcRenderingModel {
        IArcShape ArcShape { get; }
        ITextShape TextShape { get; }

        double Percentage { get; }

        bool IsVisible { get; set; }
    }
}
