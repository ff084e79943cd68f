/*
 * Builds the coordinate rows of a Fibonacci fan's settings sheet: row A for the start point and
 * row B for the end point. Each row selects the matching end of the fan when tapped. It reads its
 * point through a lambda, so it shows the fan's current point rather than the one present when the
 * row was built.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
	[Export(typeof(IFibonacciFanCoordinateParametersFactory), ExportScope.Chart)]
	public sealed class FibonacciFanCoordinateParametersFactory : IFibonacciFanCoordinateParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

		public FibonacciFanCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		public IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadFibonacciFan fibonacciFan)
		{
			// Array order is display order, so the start point's row comes before the end point's
			// row.
			return new[]
			{
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, fibonacciFan, () => fibonacciFan.StartPoint, SheetDrawingParameterIcon.CoordinateA, new SelectedFibonacciFan(BeamSelectedShape.Start)),
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, fibonacciFan, () => fibonacciFan.EndPoint, SheetDrawingParameterIcon.CoordinateB, new SelectedFibonacciFan(BeamSelectedShape.End)),
			};
		}
	}
}
