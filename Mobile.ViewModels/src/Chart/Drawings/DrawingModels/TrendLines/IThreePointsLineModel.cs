/*
 * A three-point line model: one line shape, with dot markers at its start, end and middle.
 */
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	public interface IThreePointsLineModel
	{
		ILineShape LineShape { get; }
		IDotShape StartMarkerShape { get; }
		IDotShape EndMarkerShape { get; }
		IDotShape MiddleMarkerShape { get; }
	}
}
