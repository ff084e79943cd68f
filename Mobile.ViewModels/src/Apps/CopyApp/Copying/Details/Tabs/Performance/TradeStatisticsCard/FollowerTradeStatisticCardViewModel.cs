/*
 * Loads a follower's trade statistics for a chosen period, starting at three months, and shows
 * them. Each refresh waits for the time service, computes a start date, fetches the statistics and
 * the follower's account, then writes them into the trade statistic view model. Refreshes start at
 * construction, on each repository update notification, and after the user picks a period in a
 * dialog. A version counter lets only the most recently started refresh publish its results.
 * Dispose cancels the token passed to pending calls, then releases the command, view model,
 * subscription and account provider.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Extensions;
using Mobile.Domain.Statistic;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.TradeStatisticsCard;

[Export(typeof(IFollowerTradeStatisticCardViewModel), InstanceKind.ViewModel)]
public class FollowerTradeStatisticCardViewModel : ViewModel, IFollowerTradeStatisticCardViewModel
{
    /// <summary>
    /// Computed once for all instances, so the dialog offers every TradeStatisticPeriod value in
    /// enum order.
    /// </summary>
    private static readonly TradeStatisticPeriod[] _statisticPeriodsList = EnumExtensions.GetValues<TradeStatisticPeriod>();
    private readonly IDialogService _dialogService;
    private readonly IFollowerAccountProvider _followerAccountProvider;
    private readonly IFollowerContext _followerContext;
    private readonly IFollowerStatisticRepository _followerStatisticRepository;
    /// <summary>
    /// One token covers the instance's whole lifetime and is passed to each awaited call in
    /// RefreshStatistic, so cancelling it in Dispose reaches every in-flight refresh.
    /// </summary>
    private readonly IPrivateCancellationToken _instanceCancellationToken;
    private readonly IDisposable _statisticsUpdatesSubscription;
    private readonly ITimeService _timeService;

    private TradeStatisticPeriod _statisticPeriod;
    /// <summary>
    /// Incremented at the start of every refresh and compared after its awaits, so an older refresh
    /// can tell it has been superseded.
    /// </summary>
    private int _refreshVersion;

    public FollowerTradeStatisticCardViewModel(
        IFollowerContext followerContext,
        IFollowerStatisticRepository followerStatisticRepository,
        ICopyTradeStatisticViewModelFactory copyTradeStatisticViewModelFactory,
        IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory,
        ITimeService timeService,
        IDialogService dialogService,
        IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
        IPrivateCancellationTokenFactory privateCancellationTokenFactory)
    {
        _followerContext = followerContext;
        _followerStatisticRepository = followerStatisticRepository;
        _timeService = timeService;
        _dialogService = dialogService;
        _instanceCancellationToken = privateCancellationTokenFactory.Create();

        _statisticPeriod = TradeStatisticPeriod.ThreeMonths;

        // Must exist before the update subscription and the first refresh, because
        // RefreshStatistic reads from it.
        _followerAccountProvider = followerAccountProviderFactory.Create(_followerContext.Follower);

        TradeStatisticViewModel = copyTradeStatisticViewModelFactory.Create();
        ChangeStatisticPeriodCommand =
            asyncMobileRelayCommandFactory.CreateSingularCommand(ChangeStatisticPeriod);

        // Each notification starts a fresh refresh without awaiting it; overlapping runs are
        // resolved by the version check.
        _statisticsUpdatesSubscription = _followerStatisticRepository.SubscribeToStatisticsUpdates(
            _followerContext.Follower,
            () => RefreshStatistic().HandleCancellation());

        // Starts the first load without awaiting; the constructor returns before the data arrives.
        RefreshStatistic().HandleCancellation();
    }

    public ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }

    public IMobileCommand ChangeStatisticPeriodCommand { get; }

    private async Task ChangeStatisticPeriod()
    {
        // Shows all periods with the current one preselected, using each period's display name as
        // its label.
        var dialogResult = await _dialogService.ShowSingleChoiceItemsDialogAsync(
            MobileStrings.Period,
            _statisticPeriodsList,
            _statisticPeriod,
            period => period.ToDisplayName());

        // If the dialog does not succeed, the period stays unchanged and no refresh is started.
        if (dialogResult.IsSuccess)
        {
            _statisticPeriod = dialogResult.Value;

            await RefreshStatistic().HandleCancellation();
        }
    }

    private async Task RefreshStatistic()
    {
        // The increment happens before the first await, so the number is claimed synchronously.
        // For example, if refresh A takes 1 and a period change then starts B with 2 while A is
        // still awaiting, A finishes, sees 1 != 2 and discards its data.
        var refreshVersion = ++_refreshVersion;

        await _timeService.ReadyAsync(_instanceCancellationToken.PublicToken);

        // For a bounded period, the start is server UTC now minus the period's span, truncated to
        // midnight by Date. AllTime uses DateTime.MinValue, so no lower bound is applied.
        var dateFrom = _statisticPeriod != TradeStatisticPeriod.AllTime
            ? _timeService.ServerUtcNow.NotNull().Subtract(_statisticPeriod.ToTimeSpan()).Date
            : DateTime.MinValue;

        var tradeStatistic = await _followerStatisticRepository.GetStatisticAsync(
            _followerContext.Follower,
            dateFrom,
            _instanceCancellationToken.PublicToken);

        var account = await _followerAccountProvider.GetAsync(_instanceCancellationToken.PublicToken);

        // A newer refresh has started since this one began, so its result replaces this one.
        if (refreshVersion != _refreshVersion)
        {
            return;
        }

        // Any period change starts a newer refresh, so once the version check passes,
        // _statisticPeriod still equals the period used to compute dateFrom.
        TradeStatisticViewModel.DepositCurrency = account.DepositCurrency;
        TradeStatisticViewModel.DepositCurrencyDigits = account.DepositCurrencyDigits;
        TradeStatisticViewModel.TradeStatisticPeriod = _statisticPeriod;
        TradeStatisticViewModel.Statistic = tradeStatistic;
    }

    public void Dispose()
    {
        // Cancels first, so pending refreshes are signalled before the objects they would write to
        // are disposed.
        _instanceCancellationToken.Cancel();
        ChangeStatisticPeriodCommand.Dispose();
        TradeStatisticViewModel.Dispose();
        _statisticsUpdatesSubscription.Dispose();
        _followerAccountProvider.Dispose();
    }
}
