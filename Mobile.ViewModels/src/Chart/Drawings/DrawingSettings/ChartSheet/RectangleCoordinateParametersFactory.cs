/*
 * Builds two coordinate rows for a rectangle, in this order: top-left with Coordinate1, then
 * bottom-right with Coordinate2. Each row reads its corner through a getter and carries the
 * SelectedRectangle value for that corner. Every call returns new rows.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
	/// <summary>
	/// Exported once per chart scope under its interface.
	/// </summary>
	[Export(typeof(IRectangleCoordinateParametersFactory), ExportScope.Chart)]
	public sealed class RectangleCoordinateParametersFactory : IRectangleCoordinateParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

		public RectangleCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		public IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadRectangle rectangle)
		{
			// The getters re-read the corner properties on each call, so the rows follow the
			// rectangle's current points.
			return new[]
			{
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, rectangle, () => rectangle.TopLeftPoint, SheetDrawingParameterIcon.Coordinate1, new SelectedRectangle(RectangleSelectedShape.TopLeftPoint)),
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, rectangle, () => rectangle.BottomRightPoint, SheetDrawingParameterIcon.Coordinate2, new SelectedRectangle(RectangleSelectedShape.BottomRightPoint)),
			};
		}
	}
}
