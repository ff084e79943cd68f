/*
 * Serves the account picker used when starting to copy a strategy. It wraps a filtered repository
 * of trader accounts in a sorted collection of item view models, chooses an initial selection, and
 * exposes the deposit currency, broker title and plant status of the selected account. A new
 * selection goes through a thread-safe field into OnSelectedAccountChanged. That method updates
 * the deposit value sources and raises SelectedAccountChanged, then fetches the plant status
 * asynchronously and rebuilds the tooltip command. The constructor subscribes to repository,
 * broker configuration and culture events, and Dispose removes those subscriptions and cancels
 * plant status requests still in flight.
 */
using System;
using System.Linq;
using Core.Binding;
using Core.Binding.Core;
using Core.Binding.Container.Factories;
using Core.Container;
using Core.Container.Services;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;
using AccountSelectorCommonStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector
{
    public class AccountSelectorViewModel : ViewModel, IAccountSelectorViewModel, Mobile.Domain.Localization.ICurrentCultureChangedListener
    {
        /// <summary>
        /// Sorted projection of the repository items. Its order comes from the comparer built in
        /// the constructor, and SortItems applies it again.
        /// </summary>
        private readonly ISortedViewModelCollection<ICopyAccountSelectorItemViewModel> _accountSelectorItems;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICalculatedField<string> _brokerDetailsField;
        private readonly ICopyAccountSelectorItemsRepository _copyAccountSelectorItemsRepository;
        private readonly ICurrentCultureService _currentCultureService;
        /// <summary>
        /// Its public token is passed to every plant status request, and Dispose cancels it.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;
        private readonly IFactory<PlantStatus, IPlantStatusTooltipNotification> _plantStatusNotificationFactory;
        private readonly IPlantStatusProvider _plantStatusProvider;
        private readonly IMobileRelayCommandFactory _relayCommandFactory;
        private readonly SelectedAccountDepositAssetDigitsValueSourceDummy _selectedAccountDepositAssetDigitsValueSource;
        private readonly SelectedAccountDepositAssetNameValueSourceDummy _selectedAccountDepositAssetNameValueSource;
        private readonly IMobileThreadSafeField<ICopyAccountSelectorItemViewModel> _selectedAccountField;
        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;
        private string _brokerTitle;
        /// <summary>
        /// Only InitializeSelectedAccount sets this, and only when it finds an item. After that,
        /// repository changes no longer change the selection.
        /// </summary>
        private bool _isSelectedAccountInitialized;
        /// <summary>
        /// Null until a plant status lookup for a selected account returns a value. While it is
        /// null, BrokerDetails is null.
        /// </summary>
        private PlantStatus? _plantStatus;

        public AccountSelectorViewModel(
            IRepositoryItemsFilter<ICIdTraderAccount> itemsFilter,
            IFactory<IRepositoryItemsFilter<ICIdTraderAccount>, ICopyAccountSelectorItemsRepository>
                copyAccountSelectorItemsRepositoryFactory,
            IAccountSelectorItemViewModelFactory accountSelectorItemViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IPlantStatusProvider plantStatusProvider,
            IFactory<PlantStatus, IPlantStatusTooltipNotification> plantStatusNotificationFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICopyAccountSelectorItemViewModelComparer copyAccountSelectorItemViewModelComparer,
            ILastLoggedInUserInformationService lastLoggedInUserInformationService,
            IMobileRelayCommandFactory relayCommandFactory,
            IParentAccountCheckingService parentAccountCheckingService,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            ICurrentCultureService currentCultureService,
            IStrategyFollowerDetectionService strategyFollowerDetectionService)
        {
            _plantStatusProvider = plantStatusProvider;
            _plantStatusNotificationFactory = plantStatusNotificationFactory;
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
            _relayCommandFactory = relayCommandFactory;
            _parentAccountCheckingService = parentAccountCheckingService;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _currentCultureService = currentCultureService;
            _strategyFollowerDetectionService = strategyFollowerDetectionService;
            _instanceCancellationToken = privateCancellationTokenFactory.Create();
            _copyAccountSelectorItemsRepository = copyAccountSelectorItemsRepositoryFactory.Create(itemsFilter);
            // The comparer reads the current broker configuration and trading account info on
            // every comparison, so a later Sort picks up changed values.
            _accountSelectorItems = viewModelCollectionFactory.CreateSorted(_copyAccountSelectorItemsRepository.Items,
                accountSelectorItemViewModelFactory.Create,
                new ItemsRelayComparer<ICopyAccountSelectorItemViewModel>((left, right) =>
                    copyAccountSelectorItemViewModelComparer.Compare(left, right,
                        brokerConfigurationRepository.CurrentBrokerConfiguration, tradingAccountInfoRepository.TradingAccountInfo)));
            AccountSelectorItems = _accountSelectorItems.AsUIThreadCollection();
            // Every value written through SelectedAccount is routed to OnSelectedAccountChanged.
            _selectedAccountField =
                MobileThreadSafeFields.CreateMutable<ICopyAccountSelectorItemViewModel>(this, OnSelectedAccountChanged);
            // Visible when the repository has at least one item. It is recalculated whenever the
            // view-model collection reports a change.
            _isVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible),
                () => _copyAccountSelectorItemsRepository.Items.Any());
            // Picker navigation: the chosen item is written to SelectedAccount. The title, the
            // list of items and the current selection are read lazily each time the picker needs
            // them.
            SelectAccountCommand = pickerNavigationCommandFactory.Create<ICopyAccountSelectorItemViewModel>(
                result => SelectedAccount = result,
                () => AccountSelectorCommonStrings.SelectAccount,
                () => _accountSelectorItems,
                () => SelectedAccount);
            // Null when no plant status is known; otherwise a localized title with a description
            // of the status.
            _brokerDetailsField = CalculatedFields.CreateCalculatedField(this, nameof(BrokerDetails),
                () => _plantStatus?.ToPlantStatusTitleWithDescription());
            // Until the first successful initialization, each repository change retries picking a
            // default account. This covers items that arrive after construction.
            _copyAccountSelectorItemsRepository.ItemsChanged += InitializeSelectedAccount;
            _accountSelectorItems.Changed += _isVisibleField.Refresh;
            _selectedAccountDepositAssetNameValueSource = new SelectedAccountDepositAssetNameValueSourceDummy();
            _selectedAccountDepositAssetDigitsValueSource = new SelectedAccountDepositAssetDigitsValueSourceDummy();
            _brokerConfigurationRepository = brokerConfigurationRepository;
            // The sort order depends on the broker configuration, so the items are re-sorted when
            // it changes.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += SortItems;
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
            // Runs last because setting SelectedAccount leads to OnSelectedAccountChanged, which
            // uses the value sources, the cancellation token and the services assigned above. If
            // no eligible item exists yet, nothing is selected here.
            InitializeSelectedAccount();
        }

        private PlantStatus? PlantStatus
        {
            get => _plantStatus;
            set
            {
                // The setter is reached after an await in OnSelectedAccountChanged. This assertion
                // requires that continuation to resume on the main thread.
                Core.Tools.Threading.Asserts.ThreadAssert.IsMain();
                _plantStatus = value;
                _brokerDetailsField.Refresh();
            }
        }

        public string BrokerTitle
        {
            get => _brokerTitle;
            private set => SetProperty(ref _brokerTitle, value, nameof(BrokerTitle));
        }

        public string BrokerDetails => _brokerDetailsField.Value;
        public IMobileCommand InfoTooltipCommand { get; private set; }

        public event Action SelectedAccountChanged;
        public IMobileCommand SelectAccountCommand { get; }

        public IDepositAssetNameValueSource SelectedAccountDepositAssetNameValueSource =>
            _selectedAccountDepositAssetNameValueSource;

        public IDepositAssetDigitsEagerValueSource SelectedAccountDepositAssetDigitsValueSource =>
            _selectedAccountDepositAssetDigitsValueSource;

        /// <summary>
        /// Takes the first parent-account item, in sorted order, that needs no confirmation and
        /// matches the parameters. If nothing matches, the current selection is kept.
        /// </summary>
        public void SetSelectedAccountByAccountParameters(ParentAccountParameters parameters)
        {
            var selectedAccountItem = _accountSelectorItems.FirstOrDefault(vm =>
                vm is IParentAccountSelectorItemViewModel parentAccountSelectorItemViewModel &&
                !parentAccountSelectorItemViewModel.IsConfirmationRequired && _parentAccountCheckingService
                    .CheckIfAccountIsMatchingParentParameters(vm.Account, parameters));
            if (selectedAccountItem != null)
            {
                SelectedAccount = selectedAccountItem;
            }
        }

        public void SelectNotFollowedAccount(IStrategyProvider strategyProvider)
        {
            // Keeps the current selection when it exists and does not already follow the strategy.
            // A null selection, or one that follows the strategy, falls through to a search.
            if (SelectedAccount != null &&
                !_strategyFollowerDetectionService.IsStrategyIsFollowedFromAccount(strategyProvider,
                    SelectedAccount.Account))
            {
                return;
            }

            // For example, with eligible items A (already following) and B (not following), B is
            // selected. If every eligible item follows the strategy, the selection stays
            // unchanged.
            var selectedAccountItem = _accountSelectorItems.OfType<IParentAccountSelectorItemViewModel>().FirstOrDefault(
                vm => !vm.IsConfirmationRequired &&
                      !_strategyFollowerDetectionService.IsStrategyIsFollowedFromAccount(strategyProvider, vm.Account));
            if (selectedAccountItem != null)
            {
                SelectedAccount = selectedAccountItem;
            }
        }

        public bool IsVisible => _isVisibleField.Value;
        public UIThreadCollection<ICopyAccountSelectorItemViewModel> AccountSelectorItems { get; }

        public ICopyAccountSelectorItemViewModel SelectedAccount
        {
            get => _selectedAccountField.Get();
            set => _selectedAccountField.Set(value);
        }

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        ICIdTraderAccount ISelectedAccountProvider.SelectedAccount => SelectedAccount?.Account;

        public void OnCurrentCultureChanged()
        {
            // The broker details text is localized, so it is rebuilt for the new culture.
            _brokerDetailsField.Refresh();
        }

        private void SortItems()
        {
            _accountSelectorItems.Sort();
        }

        /// <summary>
        /// Works in two passes over the sorted items, each limited to parent-account items that
        /// need no confirmation. The first pass prefers the last logged-in login; the second takes
        /// the first eligible item. For example, with eligible items B (login 101) and C (login
        /// 100) and a last login of 100, C is chosen. With a last login of 200, B is chosen.
        /// </summary>
        private void InitializeSelectedAccount()
        {
            if (_isSelectedAccountInitialized)
            {
                return;
            }

            var selectedAccount = _accountSelectorItems.FirstOrDefault(vm =>
                vm is IParentAccountSelectorItemViewModel parentAccountSelectorItemViewModel &&
                !parentAccountSelectorItemViewModel.IsConfirmationRequired &&
                vm.Account.TraderLogin == _lastLoggedInUserInformationService.Login);
            if (selectedAccount == null)
            {
                selectedAccount = _accountSelectorItems.FirstOrDefault(vm =>
                    vm is IParentAccountSelectorItemViewModel parentAccountSelectorItemViewModel &&
                    !parentAccountSelectorItemViewModel.IsConfirmationRequired);
            }

            // With no eligible item, the flag stays false so a later ItemsChanged can try again.
            if (selectedAccount != null)
            {
                SelectedAccount = selectedAccount;
                _isSelectedAccountInitialized = true;
            }
        }

        /// <summary>
        /// The value sources and SelectedAccountChanged are updated synchronously, before the
        /// await, so subscribers immediately see the new deposit currency. Digits fall back to 2
        /// when nothing is selected. A null selection leaves the previous BrokerTitle and
        /// PlantStatus in place.
        /// </summary>
        private async void OnSelectedAccountChanged(ICopyAccountSelectorItemViewModel selectedAccount)
        {
            _selectedAccountDepositAssetNameValueSource.SetValue(selectedAccount?.Account.DepositCurrency);
            _selectedAccountDepositAssetDigitsValueSource.SetValue(selectedAccount?.Account.DepositCurrencyDigits ?? 2);
            SelectedAccountChanged.Raise();

            if (selectedAccount?.Account != null)
            {
                BrokerTitle = selectedAccount.Account.BrokerTitle;
                PlantStatus = await _plantStatusProvider
                    .GetPlantStatusAsync(selectedAccount.Account.PlantId, _instanceCancellationToken.PublicToken)
                    .HandleCancellationForValueTypeResult();
                // The tooltip command is replaced only when a status was returned. Otherwise the
                // previous command remains.
                if (PlantStatus.HasValue)
                {
                    var plantStatusTooltipNotification = _plantStatusNotificationFactory.Create(PlantStatus.Value);
                    // The previous command is disposed before it is replaced, so only the current
                    // one stays alive.
                    InfoTooltipCommand?.Dispose();
                    InfoTooltipCommand = _relayCommandFactory.Create(plantStatusTooltipNotification.Show, null, true);
                    // InfoTooltipCommand has a private auto-setter that raises no notification, so
                    // bindings are notified here explicitly.
                    RaisePropertyChanged(nameof(BrokerDetails));
                    RaisePropertyChanged(nameof(InfoTooltipCommand));
                }
            }
        }

        /// <summary>
        /// Event handlers are detached first, so no callback runs against objects disposed further
        /// down. Cancelling the token then ends any pending plant status request before the owned
        /// repository, field, collection and commands are disposed.
        /// </summary>
        public void Dispose()
        {
            _copyAccountSelectorItemsRepository.ItemsChanged -= InitializeSelectedAccount;
            _accountSelectorItems.Changed -= _isVisibleField.Refresh;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= SortItems;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            _instanceCancellationToken.Cancel();
            _copyAccountSelectorItemsRepository.Dispose();
            _selectedAccountField.Dispose();
            AccountSelectorItems.Dispose();
            InfoTooltipCommand?.Dispose();
            SelectAccountCommand.Dispose();
        }

        /// <summary>
        /// Holds the selected account's deposit currency name. It starts as null and is set by
        /// OnSelectedAccountChanged.
        /// </summary>
        private class SelectedAccountDepositAssetNameValueSourceDummy : VariableValueSource<string>,
            IDepositAssetNameValueSource
        {
            public SelectedAccountDepositAssetNameValueSourceDummy() : base(null)
            {
            }
        }

        /// <summary>
        /// Holds the selected account's deposit currency digits. It starts at 0 until the first
        /// selection change, which then writes the account's digits or 2.
        /// </summary>
        private class SelectedAccountDepositAssetDigitsValueSourceDummy : VariableValueSource<int>,
            IDepositAssetDigitsEagerValueSource
        {
            public SelectedAccountDepositAssetDigitsValueSourceDummy() : base(0)
            {
            }

            // Holds only the digits value, so there is nothing to release.
            public void Dispose()
            {
            }
        }
    }
}
