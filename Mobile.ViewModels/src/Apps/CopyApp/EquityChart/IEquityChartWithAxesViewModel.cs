/*
 * Equity chart with axes: a settable ROI period, read-only equity points, flags for live, loading,
 * data available and chart visible, and separate X and Y axis view models. It raises property
 * changes and is disposable.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Mobile.Domain.Copy.Equity;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;

namespace Mobile.ViewModels.Apps.CopyApp.EquityChart
{
	public interface IEquityChartWithAxesViewModel : INotifyPropertyChanged, IDisposable
	{
		StrategyRoiPeriod StrategyRoiPeriod { get; set; }

		IReadOnlyList<Equity> Equities { get; }

		bool IsLive { get; }

		bool IsLoading { get; }

		bool IsDataAvailable { get; }

		bool IsChartVisible { get; }

		IAxisYViewModel AxisYViewModel { get; }

		IAxisXViewModel AxisXViewModel { get; }
	}
}
