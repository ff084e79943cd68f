/*
 * Partner deal-history tab. Its deal list mirrors the repository's items, each wrapped by the deal
 * view model factory. Deals are requested on activation once the deals repository, the user time
 * service and the start time provider are all ready. If any of them is not ready, activation
 * subscribes one handler to all three change events. The first event that finds all three ready
 * unsubscribes and sends the request. Deactivation and disposal also remove those subscriptions.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Partner;
using Mobile.Domain.Repositories.Deals;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using ViewModel = Mobile.ViewModels.Base.ViewModel;

#nullable enable
namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    [Export(InstanceKind.SingleInstancePerContainer,
        interfaceTypes: new[] {typeof(IPartnerHistoryTabViewModel), typeof(PartnerHistoryTabViewModel)})]
    public class PartnerHistoryTabViewModel : ViewModel, IPartnerHistoryTabViewModel, ITabViewModelWithActiveState
    {
        private readonly IDealRequestStartTimeProvider _dealRequestStartTimeProvider;
        private readonly IPartnerDealsRepository _partnerDealsRepository;
        private readonly IUserTimeService _userTimeService;

        // Set only when OnActivated requests directly, making later activations return at once.
        private bool _initialized;

        public PartnerHistoryTabViewModel(IPartnerDealsRepository partnerDealsRepository,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<PartnerDeal, IPartnerDealViewModel> dealViewModelFactory, IUserTimeService userTimeService,
            IDealRequestStartTimeProvider dealRequestStartTimeProvider,
            IFactory<Domain.Repositories.ILoadingStatusProvider, ILoadingStatusViewModel>
                loadingStatusViewModelFactory)
        {
            _partnerDealsRepository = partnerDealsRepository;
            _userTimeService = userTimeService;
            _dealRequestStartTimeProvider = dealRequestStartTimeProvider;
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(_partnerDealsRepository);

            // The repository items are the source of truth; the collection only projects them into
            // view models.
            Deals = viewModelCollectionFactory.CreateCollectionWithoutViewModelDispose(
                    _partnerDealsRepository.Items, dealViewModelFactory.Create)
                .AsUIThreadCollection();
        }

        // The header carries the user's UTC offset on a second line, from the same time service
        // used for the request range.
        public string DealExecutionTimeColumnHeader =>
            $"{MobileStrings.Time}\n(UTC{_userTimeService.UserTimeOffset.GetFormattedOffset()})";

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public UIThreadCollection<IPartnerDealViewModel> Deals { get; }

        public string AnalyticScreenId => "PartnerHistory";

        public string Title => MobileStrings.History;

        public string TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
            = Array.Empty<IToolbarItemViewModel>();

        public void OnActivated()
        {
            if (_initialized)
            {
                return;
            }

            // All three conditions are required: the repository must accept requests, and
            // RequestDeals needs both server time and the start time.
            if (_partnerDealsRepository.CanRequestItems && _userTimeService.IsReady &&
                _dealRequestStartTimeProvider.IsReady)
            {
                _initialized = true;
                RequestDeals();
                return;
            }

            // One handler serves all three events, because any single readiness change has to
            // recheck every condition.
            _partnerDealsRepository.CanRequestItemsChanged += OnCanRequestItemsChanged;
            _userTimeService.IsReadyChanged += OnCanRequestItemsChanged;
            _dealRequestStartTimeProvider.IsReadyChanged += OnCanRequestItemsChanged;
        }

        public void OnDeactivated()
        {
            UnsubscribeFromRequestDealsDependencies();
        }

        private void OnCanRequestItemsChanged()
        {
            // Returns while anything is still missing, leaving the subscriptions in place for the
            // next change.
            if (!_partnerDealsRepository.CanRequestItems || !_userTimeService.IsReady ||
                !_dealRequestStartTimeProvider.IsReady)
            {
                return;
            }

            // Unsubscribes before requesting, so further readiness events cannot start another
            // request.
            UnsubscribeFromRequestDealsDependencies();
            RequestDeals();
        }

        private void RequestDeals()
        {
            // The range runs from the provider's start time up to the current server time in UTC.
            var toUtc = _userTimeService.ServerUtcNow.NotNull();
            var fromUtc = _dealRequestStartTimeProvider.GetDealRequestStartTime();

            _partnerDealsRepository.RequestItems(fromUtc, toUtc);
        }

        private void UnsubscribeFromRequestDealsDependencies()
        {
            _partnerDealsRepository.CanRequestItemsChanged -= OnCanRequestItemsChanged;
            _userTimeService.IsReadyChanged -= OnCanRequestItemsChanged;
            _dealRequestStartTimeProvider.IsReadyChanged -= OnCanRequestItemsChanged;
        }

        public void Dispose()
        {
            // Event handlers are removed first so no request can start while the collection and
            // loading status are being disposed.
            UnsubscribeFromRequestDealsDependencies();
            Deals.Dispose();
            LoadingStatusViewModel.Dispose();
        }
    }
}
