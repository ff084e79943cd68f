/*
 * Time axis of a chart, holding a settable minimum and maximum date range.
 */
using System;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
	public interface IAxisXViewModel : IDisposable
	{
		MinMax<DateTime> MinMax { get; set; }
	}
}
