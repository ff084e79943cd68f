/*
 * Loads trade statistics for the strategy provider over a user-chosen period, one year by default,
 * into a child statistic view model. A refresh runs on construction, whenever the statistics
 * repository reports an update for this provider, and after the user picks a new period in a
 * dialog. Each refresh waits for server time, derives a start date, fetches the statistic and only
 * then applies it. The result is applied only if the instance is not disposed and no newer refresh
 * has started. A version counter and a private cancellation token, canceled in Dispose, enforce
 * that.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Export(InstanceKind.Dependency, exportAs: typeof(IStrategyProviderTradeStatisticCardViewModel))]
    public class StrategyProviderTradeStatisticCardViewModel : ViewModel, IStrategyProviderTradeStatisticCardViewModel
    {
        /// <summary>
        /// Every value of the enum is offered as a choice in the period dialog.
        /// </summary>
        private static readonly TradeStatisticPeriod[] _expectedStatisticPeriods = EnumExtensions.GetValues<TradeStatisticPeriod>();
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Canceled in Dispose. Its public token is passed to the awaited calls, and IsCanceled is
        /// checked after each await.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        private readonly IDisposable _statisticsUpdatesSubscription;
        private readonly IStrategyProviderContext _strategyProviderContext;
        private readonly IStrategyProviderStatisticRepository _strategyProviderStatisticRepository;
        private readonly ITimeService _timeService;
        private TradeStatisticPeriod _statisticPeriod;
        /// <summary>
        /// Incremented by each refresh that passes the initial guard; used to drop results that
        /// finish out of order.
        /// </summary>
        private int _refreshVersion;

        public StrategyProviderTradeStatisticCardViewModel(IStrategyProviderContext strategyProviderContext,
                                                           IStrategyProviderStatisticRepository strategyProviderStatisticRepository,
                                                           ICopyTradeStatisticViewModelFactory copyTradeStatisticViewModelFactory,
                                                           ITimeService timeService,
                                                           IDialogService dialogService,
                                                           IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
                                                           IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _strategyProviderContext = strategyProviderContext;
            _strategyProviderStatisticRepository = strategyProviderStatisticRepository;
            _timeService = timeService;
            _dialogService = dialogService;
            _instanceCancellationToken = privateCancellationTokenFactory.Create();

            _statisticPeriod = TradeStatisticPeriod.Year;
            TradeStatisticViewModel = copyTradeStatisticViewModelFactory.Create();
            ChangeStatisticPeriodCommand = asyncMobileRelayCommandFactory.CreateSingularCommand(ChangeStatisticPeriod);

            // Kept so Dispose can stop update callbacks for this provider.
            _statisticsUpdatesSubscription = _strategyProviderStatisticRepository.SubscribeToStatisticsUpdates(_strategyProviderContext.StrategyProvider, RefreshStatistic);

            // Initial load with the default period.
            RefreshStatistic();
        }

        public ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }

        public IMobileCommand ChangeStatisticPeriodCommand { get; }

        private async Task ChangeStatisticPeriod()
        {
            var changeStatisticPeriodDialogResult = await _dialogService.ShowSingleChoiceItemsDialogAsync(MobileStrings.Period, _expectedStatisticPeriods, _statisticPeriod, period => period.ToDisplayName());

            // A dismissed or failed dialog leaves the current period and statistic unchanged.
            if (changeStatisticPeriodDialogResult.IsSuccess)
            {
                _statisticPeriod = changeStatisticPeriodDialogResult.Value;
                RefreshStatistic();
            }
        }

        /// <summary>
        /// Fire-and-forget from the constructor, the update subscription and the period command. It
        /// does nothing for a deleted provider, a provider without Details, or a disposed instance.
        /// </summary>
        private async void RefreshStatistic()
        {
            if (_strategyProviderContext.StrategyProvider.Status == StrategyProviderStatus.Deleted || _strategyProviderContext.StrategyProvider.Details is null || _instanceCancellationToken.IsCanceled)
            {
                return;
            }

            // Example: refresh A takes version 1, then a period change starts refresh B with
            // version 2. If A's fetch completes after that, 1 differs from 2 and A's result is
            // discarded.
            var refreshVersion = ++_refreshVersion;
            // Captured so a period change made during the awaits below cannot mix one period's
            // start date with another's label.
            var statisticPeriod = _statisticPeriod;

            // The start date below depends on server time, which is only usable once the time
            // service is ready.
            await _timeService.ReadyAsync(_instanceCancellationToken.PublicToken).HandleCancellation();

            if (_instanceCancellationToken.IsCanceled)
            {
                return;
            }

            DateTime start;
            if (statisticPeriod != TradeStatisticPeriod.All)
            {
                // Server time minus the period's span, truncated by Date to the start of that day.
                start = _timeService.ServerUtcNow.NotNull().Subtract(statisticPeriod.ToTimeSpan()).Date;
            }
            else
            {
                // The "All" period starts from the trader's registration day instead of a span
                // back from now.
                start = _strategyProviderContext.StrategyProvider.Details.TraderRegistrationUtcTime.Date;
            }

            var statistic = await _strategyProviderStatisticRepository.GetStatisticAsync(_strategyProviderContext.StrategyProvider, start, _instanceCancellationToken.PublicToken).HandleCancellationForNullable();

            // Both checks run after the last await: a disposed instance or a newer refresh leaves
            // this result unused.
            if (_instanceCancellationToken.IsCanceled || refreshVersion != _refreshVersion)
            {
                return;
            }

            // Currency settings are written together with the statistic so the child view model
            // formats values with the matching currency and digits.
            TradeStatisticViewModel.DepositCurrency = _strategyProviderContext.StrategyProvider.Details.DepositCurrency;
            TradeStatisticViewModel.DepositCurrencyDigits = _strategyProviderContext.StrategyProvider.Details.DepositCurrencyDigits;
            TradeStatisticViewModel.TradeStatisticPeriod = statisticPeriod;
            TradeStatisticViewModel.Statistic = statistic;
        }

        public void Dispose()
        {
            _statisticsUpdatesSubscription.Dispose();
            // Cancels any refresh in flight so it cannot write into TradeStatisticViewModel after
            // that is disposed below.
            _instanceCancellationToken.Cancel();
            ChangeStatisticPeriodCommand.Dispose();
            TradeStatisticViewModel.Dispose();
        }
    }
}
