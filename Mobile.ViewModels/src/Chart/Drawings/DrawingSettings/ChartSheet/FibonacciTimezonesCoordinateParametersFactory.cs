/*
 * Builds the coordinate rows of a Fibonacci time zones drawing's settings sheet, with row A bound
 * to the start point and row B to the end point. Tapping a row selects the matching end of the
 * drawing. Each row reads its point through a lambda at the moment of use, so the row follows
 * later moves of that point.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
	[Export(typeof(IFibonacciTimezonesCoordinateParametersFactory), ExportScope.Chart)]
	public sealed class FibonacciTimezonesCoordinateParametersFactory : IFibonacciTimezonesCoordinateParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

		public FibonacciTimezonesCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		public IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadFibonacciTimezones mainThreadFibonacciTimezones)
		{
			// The start point's row comes before the end point's row, and each row's selection
			// names the same end as its point.
			return new[]
			{
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, mainThreadFibonacciTimezones, () => mainThreadFibonacciTimezones.StartPoint, SheetDrawingParameterIcon.CoordinateA, new SelectedFibonacciTimezones(BeamSelectedShape.Start)),
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, mainThreadFibonacciTimezones, () => mainThreadFibonacciTimezones.EndPoint, SheetDrawingParameterIcon.CoordinateB, new SelectedFibonacciTimezones(BeamSelectedShape.End)),
			};
		}
	}
}
