/*
 * Builds a follower's performance tab from one follower context. It creates the general, ROI and
 * trade-statistics cards, and adds a strategy-provider details card only when a strategy-provider
 * context is supplied. A calculated flag reports whether the follower's strategy provider is not
 * deleted, and it is recalculated whenever the context raises its follower-or-strategy update
 * event. The navigate command checks that status again, records an analytic event, and pushes the
 * strategy-provider details screen for the provider's id. Dispose removes the event handler first,
 * then disposes the cards and the command.
 */
using System;
using System.Collections.Generic;
using Core.Binding;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Instrumentation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance;

[Export(InstanceKind.ViewModel, "Copy", typeof(IFollowerPerformanceTabViewModel))]
public class FollowerPerformanceTabViewModel : ViewModel, IFollowerPerformanceTabViewModel
{
    /// <summary>
    /// Holds CanNavigateToRelatedStrategyProvider under that property name. The constructor wires
    /// its Refresh to FollowerOrStrategyUpdated, so the value follows changes to the follower or
    /// strategy.
    /// </summary>
    private readonly ICalculatedField<bool> _canNavigateToRelatedStrategyProviderField;
    private readonly IFollowerContext _followerContext;
    private readonly IAnalyticService _analyticService;
    private readonly INavigationService _navigationService;

    public string AnalyticScreenId { get; } = "FollowerPerformance";

    /// <summary>
    /// The tab has no toolbar items, so it exposes a shared empty array instead of allocating a
    /// list.
    /// </summary>
    public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
        Array.Empty<IToolbarItemViewModel>();

    public FollowerPerformanceTabViewModel(
        IFollowerContext followerContext,
        IStrategyProviderContext? strategyProviderContext,
        IFactory<IFollowerContext, IFollowerGeneralCardViewModel> followerGeneralCardViewModelFactory,
        IFactory<IFollowerContext, IFollowerRoiCardViewModel> followerRoiCardViewModelFactory,
        IFactory<IFollowerContext, IFollowerTradeStatisticCardViewModel> followerTradeStatisticViewModelFactory,
        IFactory<IStrategyProviderContext, IStrategyProviderDetailsCardViewModel> strategyProviderDetailsCardViewModelFactory,
        INavigationService navigationService,
        IMobileRelayCommandFactory mobileRelayCommandFactory,
        IAnalyticService analyticService)
    {
        _followerContext = followerContext;
        _navigationService = navigationService;
        _analyticService = analyticService;

        // All three follower cards receive the same context instance, so they read the same
        // follower and see the same updates.
        GeneralCardViewModel = followerGeneralCardViewModelFactory.Create(followerContext);
        TradeStatisticCardViewModel = followerTradeStatisticViewModelFactory.Create(followerContext);
        RoiCardViewModel = followerRoiCardViewModelFactory.Create(followerContext);

        // The strategy-provider context is optional. When it is null,
        // StrategyProviderDetailsCardViewModel stays null, and views and Dispose must handle that.
        if (strategyProviderContext is not null)
        {
            StrategyProviderDetailsCardViewModel = strategyProviderDetailsCardViewModelFactory.Create(strategyProviderContext);
        }

        // The command is created from the action alone, with no can-execute condition, which is
        // why NavigateToRelatedStrategyProvider guards on its own.
        NavigateToRelatedStrategyProviderCommand =
            mobileRelayCommandFactory.Create(NavigateToRelatedStrategyProvider);

        // The lambda reads the provider status at evaluation time rather than capturing it, so
        // each Refresh picks up the current follower's strategy provider.
        _canNavigateToRelatedStrategyProviderField = CalculatedFields.CreateCalculatedField(
            this,
            nameof(CanNavigateToRelatedStrategyProvider),
            () => _followerContext.Follower.StrategyProvider.Status != StrategyProviderStatus.Deleted);

        // Without this subscription the flag would not be recomputed when the follower or its
        // strategy changes.
        _followerContext.FollowerOrStrategyUpdated += _canNavigateToRelatedStrategyProviderField.Refresh;
    }

    public string Title => MobileStrings.Performance;

    public string? TabInfoMessage => null;

    public IFollowerGeneralCardViewModel GeneralCardViewModel { get; }

    public IFollowerRoiCardViewModel RoiCardViewModel { get; }

    public IFollowerTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }

    public IStrategyProviderDetailsCardViewModel? StrategyProviderDetailsCardViewModel { get; }

    public IMobileCommand NavigateToRelatedStrategyProviderCommand { get; }

    public bool CanNavigateToRelatedStrategyProvider => _canNavigateToRelatedStrategyProviderField.Value;

    private void NavigateToRelatedStrategyProvider()
    {
        // Reads the live status instead of the calculated field, so a provider deleted before the
        // field was refreshed still blocks navigation.
        if (_followerContext.Follower.StrategyProvider.Status is StrategyProviderStatus.Deleted)
        {
            return;
        }

        // Tracking comes after the guard, so taps on a deleted provider record no event.
        _analyticService.Track(new GoToStrategyTapEvent());

        var strategyProviderId = _followerContext.Follower.StrategyProvider.Id;
        var parameters = StrategyProviderDetailsTabbedViewModelParameters.Create(strategyProviderId);

        _navigationService.Push(typeof(StrategyProviderDetailsTabbedViewModel), parameters);
    }

    public void Dispose()
    {
        // The handler is removed before anything is disposed, so a late update cannot refresh a
        // field owned by a disposed view model.
        _followerContext.FollowerOrStrategyUpdated -= _canNavigateToRelatedStrategyProviderField.Refresh;

        GeneralCardViewModel.Dispose();
        TradeStatisticCardViewModel.Dispose();
        RoiCardViewModel.Dispose();
        // Uses a null-conditional call because this card exists only when a strategy-provider
        // context was passed in.
        StrategyProviderDetailsCardViewModel?.Dispose();
        NavigateToRelatedStrategyProviderCommand.Dispose();
    }
}
