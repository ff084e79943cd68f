/*
 * Builds the overview tab of a strategy provider's details screen. From the same provider context
 * it creates four card view models and two toolbar items, and it exposes a command that opens the
 * user's investment (follower) that copies this provider. Whether that command can run is a
 * calculated field. The field is recomputed when the follower repository's items change, when the
 * repository's ready state changes, and when the provider context is updated or replaced. Dispose
 * undoes each of those subscriptions and disposes the children and the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Context;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Statistic;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details;
using Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment;
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Export(InstanceKind.Dependency, "Copy", exportAs: typeof(IStrategyProviderOverviewTabViewModel))]
    public class StrategyProviderOverviewTabViewModel : ViewModel, IStrategyProviderOverviewTabViewModel
    {
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// Holds the value of CanNavigateToRelatedFollower as computed by
        /// CalculateCanNavigateToRelatedFollower. Every handler registered in the constructor calls
        /// Refresh on it.
        /// </summary>
        private readonly ICalculatedField<bool> _canNavigateToRelatedFollowerField;
        private readonly IFollowerRepository _followerRepository;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Kept in a field so that Dispose can remove the same listener instance it added.
        /// </summary>
        private readonly RepositoryItemsEventsListener<IFollower> _repositoryItemsEventsListener;
        private readonly ISelectInvestmentDialogService _selectInvestmentDialogService;
        private readonly IStrategyProviderContext _strategyProviderContext;

        public StrategyProviderOverviewTabViewModel(IStrategyProviderContext strategyProviderContext,
                                                    IFactory<IStrategyProviderContext, IStrategyProviderRoiCardViewModel> strategyProviderRoiCardViewModelFactory,
                                                    IFactory<IStrategyProviderContext, IStrategyProviderTradeStatisticCardViewModel> strategyProviderTradeStatisticViewModelFactory,
                                                    IFactory<IStrategyProviderContext, IStrategyProviderDetailsCardViewModel> strategyProviderDetailsCardViewModelFactory,
                                                    IFactory<IStrategyProviderContext, IStrategyProviderFollowersCardViewModel> strategyProviderFollowersCardViewModelFactory,
                                                    IFactory<IStrategyProviderContext, IStrategyProvidersAddToFavoritesToolbarItemViewModel> strategyProvidersAddToFavoritesToolbarItemViewModelFactory,
                                                    IFactory<IStrategyProviderContext, IStrategyProvidersShareToolbarItemViewModel> strategyProvidersShareToolbarItemViewModelFactory,
                                                    IFollowerRepository followerRepository,
                                                    INavigationService navigationService,
                                                    IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
                                                    IAnalyticService analyticService,
                                                    ISelectInvestmentDialogService selectInvestmentDialogService)
        {
            _strategyProviderContext = strategyProviderContext;
            _followerRepository = followerRepository;
            _navigationService = navigationService;
            _analyticService = analyticService;
            _selectInvestmentDialogService = selectInvestmentDialogService;

            TradeStatisticCardViewModel = strategyProviderTradeStatisticViewModelFactory.Create(strategyProviderContext);
            DetailsCardViewModel = strategyProviderDetailsCardViewModelFactory.Create(strategyProviderContext);
            FollowersCardViewModel = strategyProviderFollowersCardViewModelFactory.Create(strategyProviderContext);
            RoiCardViewModel = strategyProviderRoiCardViewModelFactory.Create(strategyProviderContext);

            // These toolbar items are owned by this tab and released in Dispose through
            // DisposeAll.
            TabToolbarItemViewModelCollection = new IToolbarItemViewModel[]
            {
                strategyProvidersAddToFavoritesToolbarItemViewModelFactory.Create(_strategyProviderContext),
                strategyProvidersShareToolbarItemViewModelFactory.Create(_strategyProviderContext)
            };

            NavigateToRelatedFollowerCommand = asyncMobileRelayCommandFactory.Create(NavigateToRelatedFollower);

            // Must exist before the subscriptions below, because each of those handlers calls
            // Refresh on this field.
            _canNavigateToRelatedFollowerField = CalculatedFields.CreateCalculatedField(this, nameof(CanNavigateToRelatedFollower), CalculateCanNavigateToRelatedFollower);

            // All three callbacks ignore their argument and simply recompute the field, so any
            // change to the followers collection re-evaluates whether a related follower exists.
            _repositoryItemsEventsListener = new RepositoryItemsEventsListener<IFollower>(_ => _canNavigateToRelatedFollowerField.Refresh(), _ => _canNavigateToRelatedFollowerField.Refresh(), () => _canNavigateToRelatedFollowerField.Refresh());

            _followerRepository.Followers.ItemsEvents.AddListener(_repositoryItemsEventsListener);

            // These three subscriptions are mirrored in Dispose. Without that, the repository and
            // the context would keep refreshing this instance after it is gone.
            _followerRepository.IsReadyChanged += _canNavigateToRelatedFollowerField.Refresh;
            _strategyProviderContext.StrategyProviderUpdated += _canNavigateToRelatedFollowerField.Refresh;
            _strategyProviderContext.StrategyProviderChanged += _canNavigateToRelatedFollowerField.Refresh;
        }

        public string AnalyticScreenId => "StrategyProviderOverview";

        public string Title => MobileStrings.Overview;

        public string? TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
        public IStrategyProviderRoiCardViewModel RoiCardViewModel { get; }
        public IStrategyProviderTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }
        public IStrategyProviderDetailsCardViewModel DetailsCardViewModel { get; }
        public IStrategyProviderFollowersCardViewModel FollowersCardViewModel { get; }

        public IAsyncMobileCommand NavigateToRelatedFollowerCommand { get; }

        public bool CanNavigateToRelatedFollower => _canNavigateToRelatedFollowerField.Value;

        /// <summary>
        /// Returns false for a deleted provider whatever followers exist. Otherwise it asks
        /// GetRelatedFollower without a dialog. On that path every branch returns before any await,
        /// so the task is already complete and reading Result does not block.
        /// </summary>
        private bool CalculateCanNavigateToRelatedFollower()
        {
            if (_strategyProviderContext.StrategyProvider.Status == StrategyProviderStatus.Deleted)
            {
                return false;
            }

            var getRelatedFollowerTask = GetRelatedFollower(false);

            return getRelatedFollowerTask.Result != null;
        }

        /// <summary>
        /// Runs the lookup with the dialog allowed. Navigation is skipped when no follower comes
        /// back: the repository is not ready, no follower matches, or the dialog gives none.
        /// </summary>
        private async Task NavigateToRelatedFollower()
        {
            var follower = await GetRelatedFollower(true);

            if (follower is null)
            {
                return;
            }

            // Tracked only when navigation actually happens, not on every tap.
            _analyticService.Track(new GoToInvestmentTapEvent());

            _navigationService.Push(typeof(FollowerDetailsViewModel), FollowerDetailsViewModelParameters.Create(follower.Id));
        }

        /// <summary>
        /// Filters the repository's followers by this provider's id. With 0 matches it returns
        /// null. With 1 it returns that follower. With 3 and showDialog false it returns the first
        /// in repository order. With 3 and showDialog true the user picks one in the selection
        /// dialog.
        /// </summary>
        private async Task<IFollower?> GetRelatedFollower(bool showDialog)
        {
            if (_followerRepository.IsNotReady())
            {
                return null;
            }

            // Read once, so the filter and the dialog use the same provider id.
            var strategyProviderId = _strategyProviderContext.StrategyProvider.Id;
            var followers = _followerRepository.Followers.Where(f => f.StrategyProvider.Id == strategyProviderId).ToList();

            if (followers.Count == 0)
            {
                return null;
            }

            if (followers.Count == 1 || !showDialog)
            {
                return followers[0];
            }

            // only if we have more than 1 followers and we   decided to show dialog
            var showSelectInvestmentDialogTask = _selectInvestmentDialogService.Show(strategyProviderId);
            return await showSelectInvestmentDialogTask.HandleCancellation();
        }

        /// <summary>
        /// Unsubscribes first so that no Refresh runs while the child view models are being
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            _followerRepository.Followers.ItemsEvents.RemoveListener(_repositoryItemsEventsListener);

            _followerRepository.IsReadyChanged -= _canNavigateToRelatedFollowerField.Refresh;
            _strategyProviderContext.StrategyProviderUpdated -= _canNavigateToRelatedFollowerField.Refresh;
            _strategyProviderContext.StrategyProviderChanged -= _canNavigateToRelatedFollowerField.Refresh;
            TradeStatisticCardViewModel.Dispose();
            DetailsCardViewModel.Dispose();
            FollowersCardViewModel.Dispose();
            RoiCardViewModel.Dispose();
            NavigateToRelatedFollowerCommand.Dispose();
            TabToolbarItemViewModelCollection.DisposeAll();
        }
    }
}
