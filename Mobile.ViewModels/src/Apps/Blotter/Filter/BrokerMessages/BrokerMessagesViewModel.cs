/*
 * Page view model where each broker's messages can be switched on or off in the blotter filter.
 * InitializeAsync waits for the filter and linked-account repositories. It then turns the current
 * filter into a mutable filter, wraps that filter in an updating service, and builds one checkbox
 * option per distinct broker name. Toggling an option edits the mutable filter. Apply runs from
 * ApplyCommand or the back button: it forces the service to push the edits, waits until all
 * changes are applied, refreshes the blotter items, and closes the page once. Dispose releases the
 * service, the option group and the command, and cancels any pending wait.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Filter.Options;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages
{
    /// <summary>
    /// The container keeps one instance of this view model per navigation stack.
    /// </summary>
    [Export(InstanceKind.PerNavigationStack, typeof(BrokerMessagesViewModel))]
    public class BrokerMessagesViewModel : PageViewModel<BrokerMessagesViewModelParameters>, IBlotterFilterSettingsViewModel
    {
        private readonly IBlotterFilterRepository _blotterFilterRepository;
        private readonly IBlotterFilterUpdatingServiceFactory _blotterFilterUpdatingServiceFactory;
        private readonly IBlotterItemRepository _blotterItemRepository;
        /// <summary>
        /// Own token, separate from the base class's; it is cancelled in Dispose, so the wait
        /// inside Apply ends when the page is torn down.
        /// </summary>
        private readonly IPrivateCancellationToken _disposeToken;
        private readonly IFilterGroupViewModelFactory _filterGroupViewModelFactory;
        private readonly IFilterOptionFactory _filterOptionFactory;
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        private readonly IMutableFilterFactory _mutableFilterFactory;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Set by the first Apply that starts pushing changes; any later Apply, even one made while
        /// the first is still awaiting, skips straight to closing the screen.
        /// </summary>
        private bool _backButtonPressed;
        /// <summary>
        /// Stays null until InitializeAsync finishes; Apply treats null as "nothing to push" and
        /// just closes.
        /// </summary>
        private IBlotterFilterUpdatingService _filterUpdatingService;
        /// <summary>
        /// Starts true so the view shows loading until InitializeAsync has built
        /// AllItemsGroupViewModel.
        /// </summary>
        private bool _isLoading = true;
        /// <summary>
        /// Guards CloseScreenOnce so TryDisposeAndClose runs at most once, whichever Apply call
        /// reaches it first.
        /// </summary>
        private bool _isScreenClosed;

        public BrokerMessagesViewModel(INavigationService navigationService,
                                       IFilterOptionFactory filterOptionFactory,
                                       IMutableFilterFactory mutableFilterFactory,
                                       IMainThreadDispatcher mainThreadDispatcher,
                                       IBlotterItemRepository blotterItemRepository,
                                       IBlotterFilterRepository blotterFilterRepository,
                                       IMobileRelayCommandFactory mobileRelayCommandFactory,
                                       IFilterGroupViewModelFactory filterGroupViewModelFactory,
                                       IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                       ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
                                       IBlotterFilterUpdatingServiceFactory blotterFilterUpdatingServiceFactory,
                                       IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _navigationService = navigationService;
            _filterOptionFactory = filterOptionFactory;
            _mutableFilterFactory = mutableFilterFactory;
            _blotterItemRepository = blotterItemRepository;
            _blotterFilterRepository = blotterFilterRepository;
            _filterGroupViewModelFactory = filterGroupViewModelFactory;
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _blotterFilterUpdatingServiceFactory = blotterFilterUpdatingServiceFactory;
            // Created here rather than taken from the base, so that Dispose can cancel it on its
            // own.
            _disposeToken = privateCancellationTokenFactory.Create();

            // The apply button and HandleBackPressed both route to the same Apply, so leaving the
            // page either way saves the edits.
            ApplyCommand = mobileRelayCommandFactory.Create(Apply);
        }

        public IMobileCommand ApplyCommand { get; set; }

        public bool IsLoading
        {
            get => _isLoading;
            private set => SetProperty(ref _isLoading, value);
        }

        public ICheckBoxTreeGroupViewModel AllItemsGroupViewModel { get; private set; }

        public string SelectAllCaption => MobileStrings.SelectAllBrokers;

        public string DeselectAllCaption => MobileStrings.DeselectAllBrokers;

        public override string AnalyticScreenId => @"BlotterBrokerMessages";

        public override string Title => MobileStrings.FilterGroupBrokerMessages;

        public void HandleBackPressed()
        {
            Apply();
        }

        /// <summary>
        /// async void, so ApplyCommand and HandleBackPressed return as soon as the first await is
        /// reached; the screen closes later, after the changes are confirmed.
        /// </summary>
        private async void Apply()
        {
            // Two cases close without saving: initialization has not finished (service is null),
            // or an earlier Apply is already pushing or has pushed the changes.
            if (_filterUpdatingService == null || _backButtonPressed)
            {
                CloseScreenOnce();
                return;
            }

            _backButtonPressed = true;
            // The service was created with Timeout.InfiniteTimeSpan, so the update is requested
            // explicitly here. The code then waits for AllChangesApplied to become true.
            _filterUpdatingService.UpdateImmediately();
            // The wait uses _disposeToken, so disposing the page ends it instead of leaving it
            // pending.
            await _filterUpdatingService.AllChangesApplied
                                        .WaitForValueAsync(true, _disposeToken.PublicToken)
                                        .HandleCancellation();

            // Refreshed only after the changes are reported as applied, so the reload uses the
            // updated filter.
            _blotterItemRepository.Refresh();
            CloseScreenOnce();
        }

        private void CloseScreenOnce()
        {
            if (_isScreenClosed)
                return;

            _isScreenClosed = true;
            _navigationService.TryDisposeAndClose(this);
        }

        /// <summary>
        /// Must finish before Apply can push anything, because it assigns _filterUpdatingService.
        /// </summary>
        protected override async Task InitializeAsync(BrokerMessagesViewModelParameters parameters,
                                                      IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            // All three waits run concurrently and must all complete before Filter and Accounts
            // are read below.
            await Task.WhenAll(_blotterFilterRepository.ReadyAsync(cancellationToken),
                               _blotterFilterRepository.LoadingAsync(cancellationToken),
                               _loginableLinkedAccountRepository.ReadyAsync(cancellationToken));

            // The broker options edit this mutable filter. The updating service is built around
            // the same instance, which lets it push those edits.
            IMutableFilter mutableFilter = _mutableFilterFactory.ToMutable(_blotterFilterRepository.Filter);
            _filterUpdatingService = _blotterFilterUpdatingServiceFactory.Create(System.Threading.Timeout.InfiniteTimeSpan,
                                                                                 mutableFilter);
            SetAllBrokersGroupViewModel(mutableFilter);

            // Cleared only after the group view model exists, so the view never sees loading=false
            // with no group.
            IsLoading = false;
        }

        /// <summary>
        /// Builds one option per distinct broker name across all loginable linked accounts. For
        /// example, three accounts with brokers A, A and B give two options, A and B. No accounts
        /// give an empty group. Every option shares the same mutable filter.
        /// </summary>
        private void SetAllBrokersGroupViewModel(IMutableFilter mutableFilter)
        {
            var filterOptions = _loginableLinkedAccountRepository.Accounts
                                                                 .Select(a => a.BrokerName)
                                                                 .Distinct()
                                                                 .Select(brokerName => _filterOptionFactory.CreateBrokerMessageFilterOption(mutableFilter, brokerName))
                                                                 .ToArray();

            AllItemsGroupViewModel = _filterGroupViewModelFactory.Create(MobileStrings.AllBrokers, filterOptions);

            // Raised by hand because the property has a plain auto setter that does not notify
            // bindings.
            RaisePropertyChanged(nameof(AllItemsGroupViewModel));
        }

        /// <summary>
        /// Disposes the updating service and the option group, cancels _disposeToken to end any
        /// wait in Apply, then disposes the command before the base. The null checks cover a page
        /// disposed before InitializeAsync finished.
        /// </summary>
        public override void Dispose()
        {
            _filterUpdatingService?.Dispose();
            AllItemsGroupViewModel?.Dispose();
            _disposeToken.Cancel();
            ApplyCommand.Dispose();

            base.Dispose();
        }
    }
}
