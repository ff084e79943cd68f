/*
 * Builds the single sheet row of a vertical line. Its editor list, built lazily by a lambda, holds
 * one date-time parameter. The parameter reads verticalLine.DateTime and, on write, stores the
 * value and then raises a points update. The row also carries the SelectedVerticalLine value and
 * the line itself.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
	/// <summary>
	/// A vertical line has one coordinate, its time.
	/// </summary>
	[Export(typeof(IVerticalLineCoordinateParametersFactory), ExportScope.Chart)]
	public sealed class VerticalLineCoordinateParametersFactory : IVerticalLineCoordinateParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

		public VerticalLineCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory,
			IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		public IDrawingParametersSheetParameterViewModel[] CreateParameters(IVerticalLine verticalLine)
		{
			// The explicit element type is needed here because the element is a generic shape row,
			// not a type the array would infer.
			return new IDrawingParametersSheetParameterViewModel[]
			{
				new DrawingParametersSheetShapeParameterViewModel<IVerticalLine>(
					_mobileRelayCommandFactory,
					() => new[]
					{
						_drawingParameterViewModelFactory.CreateDateTimeParameter(verticalLine, () => verticalLine.DateTime, value =>
						{
							// The time is stored before the update is raised, so listeners see the
							// new position. Reversing the two lines would report the old time.
							verticalLine.DateTime = value;
							verticalLine.RaisePointsUpdatedFromMainThread();
						})
					},
					SheetDrawingParameterIcon.CoordinateVerticalLine,
					new SelectedVerticalLine(),
					verticalLine,
					false)
			};
		}
	}
}
