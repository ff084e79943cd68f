/*
 * ROI chart contract: a settable period, live and loading flags, read-only ROI points and a single
 * extremum view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
	public interface IRoiChartViewModel : INotifyPropertyChanged, IDisposable
	{
		StrategyRoiPeriod StrategyRoiPeriod { get; set; }

		bool IsLive { get; }

		bool IsLoading { get; }

		IReadOnlyList<Domain.Copy.Roi.Roi> Rois { get; }

		IRoiExtremumViewModel ExtremumViewModel { get; }
	}
}
