/*
 * Builds the coordinate rows of a Fibonacci retracement's settings sheet, with row A bound to the
 * start point and row B to the end point. Tapping a row selects that end of the retracement. Each
 * row reads its point through a lambda at the moment of use, so edits made after the sheet was
 * built still show.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
	[Export(typeof(IFibonacciRetracementCoordinateParametersFactory), ExportScope.Chart)]
	public sealed class FibonacciRetracementCoordinateParametersFactory : IFibonacciRetracementCoordinateParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

		public FibonacciRetracementCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		public IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadFibonacciRetracement fibonacciRetracement)
		{
			// The start point's row comes before the end point's row; the icons CoordinateA and
			// CoordinateB label them in that order.
			return new[]
			{
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, fibonacciRetracement, () => fibonacciRetracement.StartPoint, SheetDrawingParameterIcon.CoordinateA, new SelectedFibonacciRetracement(BeamSelectedShape.Start)),
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, fibonacciRetracement, () => fibonacciRetracement.EndPoint, SheetDrawingParameterIcon.CoordinateB, new SelectedFibonacciRetracement(BeamSelectedShape.End)),
			};
		}
	}
}
