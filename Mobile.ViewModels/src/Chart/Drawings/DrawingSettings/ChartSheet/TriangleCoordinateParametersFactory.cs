/*
 * Builds three coordinate rows for a triangle's points A, B and C, in that order. Each row reads
 * its point through a getter, uses the matching CoordinateA to CoordinateC icon and carries the
 * SelectedTriangle value that names the same dot SelectedShapeService maps for triangles. New rows
 * are built on each call.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Triangle;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
	/// <summary>
	/// Exported as one instance per chart scope.
	/// </summary>
	[Export(typeof(ITriangleCoordinateParametersFactory), ExportScope.Chart)]
	public sealed class TriangleCoordinateParametersFactory : ITriangleCoordinateParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

		public TriangleCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		public IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadTriangle triangle)
		{
			// Point getters are evaluated on demand, so the rows always see the triangle's current
			// points.
			return new[]
			{
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, triangle, () => triangle.PointA, SheetDrawingParameterIcon.CoordinateA, new SelectedTriangle(TriangleSelectedShape.A)),
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, triangle, () => triangle.PointB, SheetDrawingParameterIcon.CoordinateB, new SelectedTriangle(TriangleSelectedShape.B)),
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, triangle, () => triangle.PointC, SheetDrawingParameterIcon.CoordinateC, new SelectedTriangle(TriangleSelectedShape.C)),
			};
		}
	}
}
