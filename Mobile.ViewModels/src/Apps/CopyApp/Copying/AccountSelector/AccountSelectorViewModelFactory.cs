/*
 * Builds account selector view models for the copy feature. Every dependency is injected once into
 * this singleton and stored unchanged. Each Create call hands the same instances, together with
 * the caller's item filter, to a new AccountSelectorViewModel. The filter is therefore the only
 * per-call input, and all selectors built here share one comparer, one plant status provider and
 * the other services. Nothing is cached: each call returns a fresh selector.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector
{
    /// <summary>
    /// Registered as a singleton under the "Copy" key, so one instance, and with it one set of the
    /// dependencies below, serves every selector it creates.
    /// </summary>
    [Export(InstanceKind.Singleton, "Copy", typeof(IAccountSelectorViewModelFactory))]
    public sealed class AccountSelectorViewModelFactory : IAccountSelectorViewModelFactory
    {
        private readonly IAccountSelectorItemViewModelFactory _accountSelectorItemViewModelFactory;
        /// <summary>
        /// Kept as a factory rather than a ready repository because building a repository needs the
        /// filter, which only arrives with each Create call; it is passed on without being invoked
        /// here.
        /// </summary>
        private readonly IFactory<IRepositoryItemsFilter<ICIdTraderAccount>, ICopyAccountSelectorItemsRepository> _accountSelectorRepositoryFactory;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICopyAccountSelectorItemViewModelComparer _copyAccountSelectorItemViewModelComparer;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;
        private readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;
        /// <summary>
        /// Turns a PlantStatus value into a tooltip notification; it is passed to each selector
        /// unchanged.
        /// </summary>
        private readonly IFactory<PlantStatus, IPlantStatusTooltipNotification> _plantStatusNotificationFactory;
        private readonly IPlantStatusProvider _plantStatusProvider;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IMobileRelayCommandFactory _relayCommandFactory;
        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;

        /// <summary>
        /// The constructor only stores its arguments. The argument order here differs from the
        /// order in which Create passes them to AccountSelectorViewModel, so any edit to either
        /// list must be checked against that constructor's parameter order rather than this one.
        /// </summary>
        public AccountSelectorViewModelFactory(
            IAccountSelectorItemViewModelFactory accountSelectorItemViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IPlantStatusProvider plantStatusProvider,
            IFactory<PlantStatus, IPlantStatusTooltipNotification> plantStatusNotificationFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICopyAccountSelectorItemViewModelComparer copyAccountSelectorItemViewModelComparer,
            IFactory<IRepositoryItemsFilter<ICIdTraderAccount>, ICopyAccountSelectorItemsRepository> accountSelectorRepositoryFactory,
            ILastLoggedInUserInformationService lastLoggedInUserInformationService,
            IMobileRelayCommandFactory relayCommandFactory,
            IParentAccountCheckingService parentAccountCheckingService,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            ICurrentCultureService currentCultureService,
            IStrategyFollowerDetectionService strategyFollowerDetectionService)
        {
            _accountSelectorItemViewModelFactory = accountSelectorItemViewModelFactory;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _plantStatusProvider = plantStatusProvider;
            _plantStatusNotificationFactory = plantStatusNotificationFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _copyAccountSelectorItemViewModelComparer = copyAccountSelectorItemViewModelComparer;
            _accountSelectorRepositoryFactory = accountSelectorRepositoryFactory;
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
            _relayCommandFactory = relayCommandFactory;
            _parentAccountCheckingService = parentAccountCheckingService;
            _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _currentCultureService = currentCultureService;
            _strategyFollowerDetectionService = strategyFollowerDetectionService;
        }

        /// <summary>
        /// Each call builds a new selector. The filter is passed through untouched as the first
        /// argument and is the only per-call input; the selector receives it alongside the
        /// repository factory that takes such a filter.
        /// </summary>
        public IAccountSelectorViewModel Create(IRepositoryItemsFilter<ICIdTraderAccount> itemsFilter)
        {
            return new AccountSelectorViewModel(
                itemsFilter,
                _accountSelectorRepositoryFactory,
                _accountSelectorItemViewModelFactory, _viewModelCollectionFactory,
                _plantStatusProvider,
                _plantStatusNotificationFactory,
                _privateCancellationTokenFactory,
                _copyAccountSelectorItemViewModelComparer,
                _lastLoggedInUserInformationService,
                _relayCommandFactory,
                _parentAccountCheckingService,
                _pickerNavigationCommandFactory,
                _brokerConfigurationRepository,
                _tradingAccountInfoRepository,
                _currentCultureService,
                _strategyFollowerDetectionService);
        }
    }
}
