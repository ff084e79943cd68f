/*
 * ROI chart extended with X and Y axes and separate minimum and maximum extremum markers, on top
 * of the single extremum inherited from the plain ROI chart.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
	public interface IRoiChartWithAxesViewModel : IRoiChartViewModel, INotifyPropertyChanged, IDisposable
	{
		IAxisYViewModel AxisYViewModel { get; }

		IAxisXViewModel AxisXViewModel { get; }

		IRoiExtremumViewModel MinimumExtremumViewModel { get; }

		IRoiExtremumViewModel MaximumExtremumViewModel { get; }
	}
}
