/*
 * Holds the line and the three marker dots of a three-point line. It only stores the references;
 * callers keep the positions consistent.
 */
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	public sealed class ThreePointsLineModel : IThreePointsLineModel
	{
		public ThreePointsLineModel(ILineShape lineShape, IDotShape startMarkerShape, IDotShape endMarkerShape, IDotShape middleMarkerShape)
		{
			LineShape = lineShape;
			StartMarkerShape = startMarkerShape;
			EndMarkerShape = endMarkerShape;
			MiddleMarkerShape = middleMarkerShape;
		}

		public ILineShape LineShape { get; }
		public IDotShape StartMarkerShape { get; }
		public IDotShape EndMarkerShape { get; }
		public IDotShape MiddleMarkerShape { get; }
	}
}
