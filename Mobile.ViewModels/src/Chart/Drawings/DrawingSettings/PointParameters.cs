using System;
using System.Collections.Generic;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	/// <summary>
	/// The settings of one point of a drawing: a header, then its time and its price; each edit is
	/// written to the point and announced as a points update.
	/// </summary>
	internal static class PointParameters
	{
		public static IEnumerable<IParameterViewModel> Create(IDrawingParameterViewModelFactory drawingParameterViewModelFactory,
			IMainThreadDrawing drawing, string header, Func<IPoint> point)
		{
			yield return drawingParameterViewModelFactory.CreateHeader(header);
			yield return drawingParameterViewModelFactory.CreateDateTimeParameter(drawing, () => point().DateTime, value =>
			{
				point().DateTime = value;
				drawing.RaisePointsUpdatedFromMainThread();
			});
			yield return drawingParameterViewModelFactory.CreatePriceParameter(drawing, () => point().Price, value =>
			{
				point().Price = value;
				drawing.RaisePointsUpdatedFromMainThread();
			});
		}
	}
}
