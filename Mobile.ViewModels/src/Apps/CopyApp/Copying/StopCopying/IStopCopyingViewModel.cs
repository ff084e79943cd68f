/*
 * Contract for the stop-copying screen. It shows a ROI chart, the provider title, and formatted
 * equity, performance fee and management fee strings, each with its own tooltip command. A warning
 * about deactivating the equity stop-loss has a visibility flag and a tooltip command. Stopping
 * runs through an asynchronous command, and IsInitialized reports whether the data is ready.
 */
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Core.Binding.Core;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying
{
	public interface IStopCopyingViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider, INotifyPropertyChanged
	{
		bool IsInitialized { get; }

		IRoiChartViewModel ChartViewModel { get; }

		IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

		string EquityString { get; }

		string PerformanceFeeString { get; }

		string ManagementFeeString { get; }

		bool IsWarningMessageDeactivateStopLossVisible { get; }

		IMobileCommand OpenEquityTooltipCommand { get; }

		IMobileCommand OpenPerformanceFeeTooltipCommand { get; }

		IMobileCommand OpenManagementFeeTooltipCommand { get; }

		IAsyncMobileCommand StopCopyingCommand { get; }

		IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }
	}
}
