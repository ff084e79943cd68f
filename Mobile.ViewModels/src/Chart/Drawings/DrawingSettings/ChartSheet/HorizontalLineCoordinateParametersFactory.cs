/*
 * Builds the single coordinate row of a horizontal line's settings sheet. The row edits only the
 * price, and tapping it selects the whole line.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
	/// <summary>
	/// A horizontal line has one coordinate, its price.
	/// </summary>
	[Export(typeof(IHorizontalLineCoordinateParametersFactory), ExportScope.Chart)]
	public sealed class HorizontalLineCoordinateParametersFactory : IHorizontalLineCoordinateParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

		public HorizontalLineCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory,
			IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		public IDrawingParametersSheetParameterViewModel[] CreateParameters(IHorizontalLine horizontalLine)
		{
			// The editor list is a lambda, so the price editor is created only when the row first
			// reads its contained parameters. The final false means this row does not start a new
			// group.
			return new IDrawingParametersSheetParameterViewModel[]
			{
				new DrawingParametersSheetShapeParameterViewModel<IHorizontalLine>(
					_mobileRelayCommandFactory,
					() => new[]
					{
						_drawingParameterViewModelFactory.CreatePriceParameter(horizontalLine, () => horizontalLine.Price, value =>
						{
							horizontalLine.Price = value;
							// Raised after the assignment, so handlers of the points update read
							// the new price.
							horizontalLine.RaisePointsUpdatedFromMainThread();
						})
					},
					SheetDrawingParameterIcon.CoordinateHorizontalLine,
					new SelectedHorizontalLine(),
					horizontalLine,
					false)
			};
		}
	}
}
