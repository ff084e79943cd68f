/*
 * Builds the coordinate rows of a beam's settings sheet, with row A bound to the start point and
 * row B to the end point. Tapping a row selects that end of the beam. Each row reads its point
 * through a lambda, so it shows the beam's current position rather than the one present when the
 * row was built.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
	[Export(typeof(IMainThreadBeamCoordinateParametersFactory), ExportScope.Chart)]
	public sealed class MainThreadBeamCoordinateParametersFactory : IMainThreadBeamCoordinateParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

		public MainThreadBeamCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		public IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadBeam mainThreadBeam)
		{
			// The start point's row comes before the end point's row, and each row's selection
			// uses the matching BeamSelectedShape value.
			return new[]
			{
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, mainThreadBeam, () => mainThreadBeam.StartPoint, SheetDrawingParameterIcon.CoordinateA, new SelectedBeam(BeamSelectedShape.Start)),
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, mainThreadBeam, () => mainThreadBeam.EndPoint, SheetDrawingParameterIcon.CoordinateB, new SelectedBeam(BeamSelectedShape.End)),
			};
		}
	}
}
