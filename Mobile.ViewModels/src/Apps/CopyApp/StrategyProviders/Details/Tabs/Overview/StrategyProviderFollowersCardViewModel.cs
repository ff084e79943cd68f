/*
 * Shows a strategy provider's follower counts, a monthly followers chart and the live following
 * funds. The constructor starts a single load of the followers statistic and does not wait for it.
 * When the reply arrives, LoadAsync sets the counts, builds the chart view model from the
 * statistic's chart and the provider's details, and clears IsLoading. Each property setter raises
 * its own change notification. Dispose cancels a pending request through the private token and
 * disposes any chart view model that has been built.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// Loads the followers statistic of the context's strategy provider once; the counts stay null
    /// until it arrives or when the request fails; the monthly chart is built from its chart. The
    /// live following funds are the provider's mirroring funds in USD (null without its details).
    /// </summary>
    public class StrategyProviderFollowersCardViewModel : ViewModel, IStrategyProviderFollowersCardViewModel
    {
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IStrategyProviderContext _strategyProviderContext;
        private readonly IFactory<IStrategyProviderFollowersChart, IStrategyProviderDetails, IStrategyProviderFollowersChartViewModel> _followersChartViewModelFactory;
        private readonly IMoneyFormatter _moneyFormatter;
        private IStrategyProviderFollowersChartViewModel _followersChartViewModel;
        /// <summary>
        /// Starts true so the card shows as loading from construction. LoadAsync sets it false
        /// after any reply that is not cancelled, including a null statistic.
        /// </summary>
        private bool _isLoading = true;
        private long? _activeFollowersCount;
        private long? _allTimeFollowersCount;

        public StrategyProviderFollowersCardViewModel(IStrategyProviderContext strategyProviderContext,
                                                      IStrategyProviderFollowersStatisticService followersStatisticService,
                                                      IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                                      IFactory<IStrategyProviderFollowersChart, IStrategyProviderDetails, IStrategyProviderFollowersChartViewModel> followersChartViewModelFactory,
                                                      IMoneyFormatter moneyFormatter)
        {
            _moneyFormatter = moneyFormatter;
            _strategyProviderContext = strategyProviderContext;
            _followersChartViewModelFactory = followersChartViewModelFactory;
            // Created before LoadAsync is called because the load passes this token's public side
            // to the service. Dispose cancels it with TryCancel.
            _cancellationToken = privateCancellationTokenFactory.Create();
            // Not awaited, so the constructor returns at once. The counts, chart and IsLoading
            // change later, each raising its own notification.
            LoadAsync(followersStatisticService, strategyProviderContext.StrategyProvider.Id);
        }

        public bool IsLoading
        {
            get => _isLoading;
            private set => SetProperty(ref _isLoading, value);
        }

        public long? ActiveFollowersCount
        {
            get => _activeFollowersCount;
            private set => SetProperty(ref _activeFollowersCount, value);
        }

        public long? AllTimeFollowersCount
        {
            get => _allTimeFollowersCount;
            private set => SetProperty(ref _allTimeFollowersCount, value);
        }

        /// <summary>
        /// Recomputed from the context's current details on every read, and no change notification
        /// is raised for it here. It passes the USD code and a precision of 2 to the formatter.
        /// </summary>
        public string LiveFollowingFundsInUsdFormatted => _strategyProviderContext.StrategyProvider.Details is { } details
            ? _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(details.MirroringFundsInUsd, "USD", 2)
            : null;

        public IStrategyProviderFollowersChartViewModel FollowersChartViewModel
        {
            get => _followersChartViewModel;
            private set => SetProperty(ref _followersChartViewModel, value);
        }

        private async void LoadAsync(IStrategyProviderFollowersStatisticService followersStatisticService, long strategyProviderId)
        {
            IStrategyProviderFollowersStatistic statistic;
            try
            {
                statistic = await followersStatisticService.GetFollowersStatisticAsync(strategyProviderId, _cancellationToken.PublicToken);
            }
            catch (OperationCanceledException)
            {
                // A cancelled request, such as one cancelled by Dispose, returns before any
                // property is touched. IsLoading therefore stays true and nothing is set after
                // disposal.
                return;
            }
            // A null statistic leaves both counts null and no chart, but loading still ends below.
            if (statistic != null)
            {
                ActiveFollowersCount = statistic.ActiveFollowersCount;
                AllTimeFollowersCount = statistic.AllTimeActiveFollowersCount;
                var details = _strategyProviderContext.StrategyProvider.Details;
                // The chart needs both the statistic's chart and the provider details. If either
                // is null, FollowersChartViewModel stays null.
                if (statistic.Chart != null && details != null)
                    FollowersChartViewModel = _followersChartViewModelFactory.Create(statistic.Chart, details);
            }
            IsLoading = false;
        }

        public void Dispose()
        {
            _cancellationToken.TryCancel();
            // Null-conditional because the chart exists only when a load finished with both a
            // chart and details.
            FollowersChartViewModel?.Dispose();
        }
    }
}
