/*
 * Builds the coordinate rows of an ellipse's settings sheet: one row for the top-left point and
 * one for the bottom-right point, each with its own icon. Each row is handed the selection to
 * apply when it is tapped. It reads its point through a lambda, so it sees the ellipse's current
 * corner rather than the one present when the row was built.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Ellipse
{
	[Export(typeof(IEllipseCoordinateParametersFactory), ExportScope.Chart)]
	public sealed class EllipseCoordinateParametersFactory : IEllipseCoordinateParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

		public EllipseCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		public IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadEllipse ellipse)
		{
			// Array order is display order, so the top-left corner's row comes before the
			// bottom-right corner's row.
			return new[]
			{
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, ellipse, () => ellipse.TopLeftPoint, SheetDrawingParameterIcon.Coordinate1, new SelectedEllipse(RectangleSelectedShape.TopLeftPoint)),
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, ellipse, () => ellipse.BottomRightPoint, SheetDrawingParameterIcon.Coordinate2, new SelectedEllipse(RectangleSelectedShape.BottomRightPoint)),
			};
		}
	}
}
