/*
 * One extremum marker on a ROI chart; its period and ROI point are settable, while its value and
 * formatted period are read-only.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
	public interface IRoiExtremumViewModel : INotifyPropertyChanged, IDisposable
	{
		StrategyRoiPeriod Period { get; set; }

		decimal Value { get; }

		Domain.Copy.Roi.Roi Roi { get; set; }

		string FormattedPeriod { get; }
	}
}
