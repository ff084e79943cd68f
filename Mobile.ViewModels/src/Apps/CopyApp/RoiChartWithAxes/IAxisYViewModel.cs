/*
 * Value axis of a chart, with a settable range and label format text.
 */
using System;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
	public interface IAxisYViewModel : IDisposable
	{
		MinMax MinMax { get; set; }

		string FormatText { get; set; }
	}
}
