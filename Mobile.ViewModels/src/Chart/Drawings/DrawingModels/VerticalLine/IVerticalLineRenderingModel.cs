/*
 * Holds a vertical line's central dot, its line shape and a one-point placement state.
 */
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine
{
	public interface IVerticalLineRenderingModel : IRenderingModel
	{
		IDotShape CentralDot { get; }
		ILineShape LineShape { get; }
		OnePointPlacementState PlacementState { get; set; }
		/// <summary>
		/// Sets x together with the line's top and bottom, whereas UpdateX changes only x.
		/// </summary>
		void UpdateCoordinates(double x, double top, double bottom);
		void UpdateX(double newX);
	}
}
