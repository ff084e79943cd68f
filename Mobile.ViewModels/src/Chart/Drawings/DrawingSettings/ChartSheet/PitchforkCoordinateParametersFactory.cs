/*
 * Builds the coordinate rows for a pitchfork's points A, B and C, in that order. Each row gets the
 * point through a getter, its own icon and the SelectedPitchfork value that names that point's
 * dot. Every call builds new rows.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
	/// <summary>
	/// One instance is exported per chart scope under the interface.
	/// </summary>
	[Export(typeof(IPitchforkCoordinateParametersFactory), ExportScope.Chart)]
	public sealed class PitchforkCoordinateParametersFactory : IPitchforkCoordinateParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

		public PitchforkCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		public IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadPitchfork pitchfork)
		{
			// Getter lambdas rather than point values, so each row reads the pitchfork's current
			// point whenever it asks, not a copy taken here.
			return new[]
			{
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, pitchfork, () => pitchfork.PointA, SheetDrawingParameterIcon.CoordinateA, new SelectedPitchfork(PitchforkSelectedShape.A)),
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, pitchfork, () => pitchfork.PointB, SheetDrawingParameterIcon.CoordinateB, new SelectedPitchfork(PitchforkSelectedShape.B)),
				PointCoordinateRow.Create(_drawingParameterViewModelFactory, _mobileRelayCommandFactory, pitchfork, () => pitchfork.PointC, SheetDrawingParameterIcon.CoordinateC, new SelectedPitchfork(PitchforkSelectedShape.C)),
			};
		}
	}
}
