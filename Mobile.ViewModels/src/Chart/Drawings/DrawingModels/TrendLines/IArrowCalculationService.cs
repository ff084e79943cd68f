/*
 * Declares how an arrow shape is created for a line between two pixel points. The shape can later
 * be refit either from the arrow line drawing or from a three-point line model.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	public interface IArrowCalculationService
	{
		IArrowShape CreateShape(IUIThreadArrowLine arrowLine, PixelCoordinates lineStartPoint, PixelCoordinates lineEndPoint);
		void AdjustShape(IArrowShape arrowShape, IUIThreadArrowLine drawing);
		void AdjustShapeToLine(IArrowShape arrowShape, IThreePointsLineModel lineModel);
	}
}
