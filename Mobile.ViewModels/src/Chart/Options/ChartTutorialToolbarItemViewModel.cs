/*
 * Help toolbar item that starts the chart tutorial. Its command first logs a ChartTutorialStarted
 * analytics event marked as started from the menu. It then shows the tutorial, passing the public
 * token of a private cancellation source created for this item. Dispose cancels that source, so a
 * tutorial still running receives cancellation, and then disposes the command.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.Scoped, "Chart", typeof (IChartTutorialToolbarItemViewModel))]
	public sealed class ChartTutorialToolbarItemViewModel : ViewModel, IChartTutorialToolbarItemViewModel
	{
		private readonly IPrivateCancellationToken _privateCancellationToken;

		public TabToolbarItemKind Kind { get; } = TabToolbarItemKind.Help;

		public string Title { get; } = "no-title";

		public ChartTutorialToolbarItemViewModel(
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IShowChartTutorialService showChartTutorialService,
			IAnalyticService analyticService,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory
		)
		{
			// One cancellation source serves every tutorial started from this item, so a single
			// Cancel in Dispose reaches all of them.
			_privateCancellationToken = privateCancellationTokenFactory.Create();

			Command = mobileRelayCommandFactory.Create(() =>
			{
				analyticService.Track(new ChartTutorialStarted(ChartTutorialStartedMethod.Menu));
				showChartTutorialService.ShowTutorial(_privateCancellationToken.PublicToken).HandleCancellation();
			});
		}

		public bool IsVisible => true;

		public IMobileCommand Command { get; }

		public void Dispose()
		{
			// Cancellation comes before the command is disposed, so any running tutorial is told
			// to stop before the command that started it is released.
			_privateCancellationToken.Cancel();
			Command.Dispose();
		}
	}
}
