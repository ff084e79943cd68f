using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
	/// <summary>
	/// The sheet row of one point of a drawing: its time and its price, each written back to the
	/// point and announced as a points update.
	/// </summary>
	internal static class PointCoordinateRow
	{
		public static IDrawingParametersSheetParameterViewModel Create<TDrawing>(IDrawingParameterViewModelFactory drawingParameterViewModelFactory,
			IMobileRelayCommandFactory mobileRelayCommandFactory, TDrawing drawing, Func<IPoint> point, SheetDrawingParameterIcon icon,
			SelectedShape selectedShape)
			where TDrawing : IMainThreadDrawing
		{
			return new DrawingParametersSheetShapeParameterViewModel<TDrawing>(
				mobileRelayCommandFactory,
				() => new[]
				{
					drawingParameterViewModelFactory.CreateDateTimeParameter(drawing, () => point().DateTime, value =>
					{
						point().DateTime = value;
						drawing.RaisePointsUpdatedFromMainThread();
					}),
					drawingParameterViewModelFactory.CreatePriceParameter(drawing, () => point().Price, value =>
					{
						point().Price = value;
						drawing.RaisePointsUpdatedFromMainThread();
					})
				},
				icon,
				selectedShape,
				drawing,
				false);
		}
	}
}
