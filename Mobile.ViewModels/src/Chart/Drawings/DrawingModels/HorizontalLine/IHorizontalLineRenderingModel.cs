/*
 * Horizontal line rendering model with a central dot, a line shape and one-point placement, so it
 * is placed in a single step.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine {
    public interface IHorizontalLineRenderingModel: IRenderingModel {
        IDotShape CentralDot { get; }
        ILineShape LineShape { get; }
        OnePointPlacementState PlacementState { get; set; }
        void UpdateCoordinates(double left, double right, double y);
        /// <summary>
        /// Takes only a Y value, whereas UpdateCoordinates also takes the left and right edges.
        /// </summary>
        void UpdateY(double newY);
    }
}
