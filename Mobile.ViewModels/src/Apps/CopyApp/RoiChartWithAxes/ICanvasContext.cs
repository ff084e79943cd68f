/*
 * Shared drawing state holding the Y and date-time transformations, with an Updated event for
 * listeners.
 */
using System;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
	public interface ICanvasContext
	{
		IYTransformation YTransformation { get; set; }

		IRoiDateTimeTransformation DateTimeTransformation { get; set; }

		event Action Updated;
	}
}
