using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci {

    /// <summary>
    /// One Fibonacci level: line and text shapes, a read-only percentage, and settable
    /// price-display and visibility flags.
    /// </summary>
    public interface ILevelRenderingModel {
        ILineShape LineShape { get; }
        ITextShape TextShape { get; }

        double Percentage { get; }

        bool ShowPrice { get; set; }

        bool IsVisible { get; set; }
    }
}
