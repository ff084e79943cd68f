/*
 * Drives the page for opening a new trading account with a chosen broker. The page lists brokers
 * in grouped order, picks one by default, and for that broker sets up live and demo account
 * creation, either as in-app forms or as an external link or OAuth flow. Readiness and change
 * events from the repositories and services lead into two paths. RecreateBrokerViewModels rebuilds
 * the broker list, and assigning SelectedBroker starts RecreateAccountCreationFormsAsync through a
 * singular async operation. That method waits until every dependency reports ready, loads
 * per-broker GUI settings with a cache keyed by broker name, works out the allowed creation modes
 * and links, rebuilds both forms and selects the live or demo tab, whose callbacks keep the two
 * selections exclusive and move the forms in and out of validation.
 */
using Core.BrokerConfiguration;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Async.Observation;
using Mobile.Domain.Extensions;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories;
using Mobile.Domain.Services;
using Mobile.Domain.Social;
using Mobile.Domain.Broker;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Trading;
using ILogger = Core.Tools.Application.Instrumentation.Log.ILogger;

namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>
    /// Registered in the container under ICreateCrossBrokerAccountViewModel, so it is resolved
    /// through that interface rather than by its concrete type.
    /// </summary>
    [Export(InstanceKind.Required, typeof (ICreateCrossBrokerAccountViewModel))]
    public class CreateCrossBrokerAccountViewModel :
        PageViewModel<CreateCrossBrokerAccountViewModelParameters>, ICreateCrossBrokerAccountViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CreateCrossBrokerAccountViewModel));
        private readonly ICrossBrokerAccountCreationGuiSettingsStorage _accountCreationGuiSettingsStorage;
        private readonly IAmplitudeAnalyticsService _amplitudeAnalyticsService;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBrokerCopyPlantStatusRepository _brokerCopyPlantStatusRepository;
        private readonly IFactory<String, IBrokerGroupItemSelectorViewModel> _brokerGroupItemSelectorViewModelFactory;
        private readonly IBrokerIsAvailableInCurrentConfigurationProvider _brokerIsAvailableInCurrentConfigurationProvider;
        private readonly IBrokerIsSuspendedProvider _brokerIsSuspendedProvider;
        private readonly IBrokerItemSelectorViewModelFactory _brokerItemSelectorViewModelFactory;
        private readonly IFactory<IBrokerSeparatorSelectorViewModel> _brokerSeparatorSelectorViewModelFactory;
        private readonly IBrokerShortTitleRepository _brokerShortTitleRepository;
        private readonly IBrokersWithAvailableAccountCreationDetectionService _brokersWithAvailableAccountCreationDetectionService;
        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICreateAccountSettingsFactory _createAccountSettingsFactory;
        private readonly ICreateCrossBrokerAccountOAuthService _createCrossBrokerAccountOAuthService;
        private readonly ICrossBrokerAccountCreationGuiSettingsLoadingService _crossBrokerAccountCreationGuiSettingsLoadingService;
        private readonly ICrossBrokerCreateDemoAccountPropertiesStorage _crossBrokerCreateDemoAccountPropertiesStorage;
        private readonly ICrossBrokerCreateLiveAccountPropertiesStorage _crossBrokerCreateLiveAccountPropertiesStorage;
        private readonly IFactory<ICreateAccountSettings, ICreateDemoAccountPropertiesStorage, ICreateDemoAccountFormViewModel> _demoFormViewModelFactory;
        /// <summary>
        /// Live and demo selection are kept exclusive by OnLiveSelectedChanged and
        /// OnDemoSelectedChanged, which clear the other flag whenever one becomes true.
        /// </summary>
        private readonly IMobileThreadSafeField<Boolean> _isDemoSelected;
        private readonly IMobileThreadSafeField<Boolean> _isLiveSelected;
        /// <summary>
        /// The lambdas behind these two fields read plain properties, so
        /// RecreateAccountCreationFormsAsync calls Refresh on them after the creation flags change.
        /// </summary>
        private readonly ICalculatedField<Boolean> _isUsingWebViewForDemoAccountCreation;
        private readonly ICalculatedField<Boolean> _isUsingWebViewForLiveAccountCreation;
        private readonly IFactory<ICreateAccountSettings, ICreateLiveAccountPropertiesStorage, ICreateLiveAccountFormViewModel> _liveFormViewModelFactory;
        /// <summary>
        /// Cancelled on Dispose; its public token is the one passed to the GUI settings load, so a
        /// load still pending when the page closes is stopped.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;
        /// <summary>
        /// Runs RecreateAccountCreationFormsAsync with its own token; every form rebuild request
        /// goes through Start on this operation.
        /// </summary>
        private readonly ISingularAsyncOperation _recreateOperation;
        private readonly IMobileThreadSafeField<IBrokerSelectorViewModel> _selectedBroker;
        private readonly ISponsorInfoRepository _sponsorInfoRepository;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        /// <summary>
        /// Holds the headers, separators and broker items shown in the picker; it is null between
        /// DisposeOldBrokerViewModels and the end of a successful rebuild.
        /// </summary>
        private UIThreadCollection<IBrokerSelectorViewModel> _brokersUIThreadCollection;
        /// <summary>
        /// Cache of the last GUI settings load: the success flag and the broker name it was loaded
        /// for. Together they let a rebuild for the same broker skip LoadAsync.
        /// </summary>
        private Boolean _crossBrokerAccountCreationGuiSettingsResult;
        private String _crossBrokerAccountCreationGuiSettingsResultSelectedBrokerImmutableSimplifiedName;
        /// <summary>
        /// Null until ProcessLiveAndDemoSettings assigns one, and reset to null at the start of
        /// each recreate, so a broker that stops early keeps no link from the previous broker.
        /// </summary>
        private String _demoAccountLink;
        private CreateDemoAccountSettingsSection _demoAccountSettings;
        private ICreateDemoAccountFormViewModel _demoFormViewModel;
        private Boolean _isBrokerConfigurationLoading;
        private Boolean _isDemoAccountCreationAllowed;
        /// <summary>
        /// Starts true, so both by-link commands stay disabled until the settings for a broker have
        /// been processed.
        /// </summary>
        private Boolean _isDemoAccountInAppCreationAllowed = true;
        /// <summary>
        /// Starts true and is set to false only at the very end of a full
        /// RecreateAccountCreationFormsAsync run; every early return leaves it true.
        /// </summary>
        private Boolean _isGuiSettingsLoading = true;
        private Boolean _isLiveAccountCreationAllowed;
        private Boolean _isLiveAccountInAppCreationAllowed = true;
        private String _liveAccountLink;
        private CreateLiveAccountSettingsSection _liveAccountSettings;
        private ICreateLiveAccountFormViewModel _liveFormViewModel;
        /// <summary>
        /// Assigned only after a real broker item is selected and the GUI settings service is
        /// ready. RecreateLiveForm and RecreateDemoForm build nothing while it is null.
        /// </summary>
        private IBrokerConfiguration _selectedBrokerConfiguration;

        /// <summary>
        /// Stores dependencies, creates the thread-safe and calculated fields, commands and
        /// storages, then subscribes to events. It ends by building the broker list once, which
        /// fills the picker at once if both title and plant status repositories are already ready.
        /// </summary>
        public CreateCrossBrokerAccountViewModel(ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IBrowserService browserService, ISponsorInfoRepository sponsorInfoRepository,
            IMainThreadDispatcher mainThreadDispatcher, IMobileRelayCommandFactory mobileRelayCommandFactory,
            IBrokerIsSuspendedProvider brokerIsSuspendedProvider,
            IBrokerShortTitleRepository brokerShortTitleRepository,
            ICreateAccountSettingsFactory createAccountSettingsFactory,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICrossBrokerAccountCreationGuiSettingsStorage accountCreationGuiSettingsStorage,
            IFactory<IBrokerSeparatorSelectorViewModel> brokerSeparatorSelectorViewModelFactory,
            IFactory<String, IBrokerGroupItemSelectorViewModel> brokerGroupItemSelectorViewModelFactory,
            IFactory<ICreateAccountSettings, ICreateLiveAccountPropertiesStorage, ICreateLiveAccountFormViewModel> liveFormViewModelFactory,
            IFactory<ICreateAccountSettings, ICreateDemoAccountPropertiesStorage, ICreateDemoAccountFormViewModel> demoFormViewModelFactory,
            IBrokerItemSelectorViewModelFactory brokerItemSelectorViewModelFactory,
            ICrossBrokerAccountCreationGuiSettingsLoadingService crossBrokerAccountCreationGuiSettingsLoadingService,
            IBrokersWithAvailableAccountCreationDetectionService brokersWithAvailableAccountCreationDetectionService,
            IBrokerCopyPlantStatusRepository brokerCopyPlantStatusRepository,
            IFactory<ICrossBrokerCreateDemoAccountPropertiesStorage> crossBrokerCreateDemoAccountPropertiesStorageFactory,
            IFactory<ICrossBrokerCreateLiveAccountPropertiesStorage> crossBrokerCreateLiveAccountPropertiesStorageFactory,
            IBrokerIsAvailableInCurrentConfigurationProvider brokerIsAvailableInCurrentConfigurationProvider,
            IBuildConfiguration buildConfiguration, IValidationAdapterFactory validationAdapterFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            ICreateCrossBrokerAccountOAuthService createCrossBrokerAccountOAuthService,
            IAmplitudeAnalyticsService amplitudeAnalyticsService)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _browserService = browserService;
            _sponsorInfoRepository = sponsorInfoRepository;
            _brokerIsSuspendedProvider = brokerIsSuspendedProvider;
            _brokerShortTitleRepository = brokerShortTitleRepository;
            _liveFormViewModelFactory = liveFormViewModelFactory;
            _demoFormViewModelFactory = demoFormViewModelFactory;
            _createAccountSettingsFactory = createAccountSettingsFactory;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _accountCreationGuiSettingsStorage = accountCreationGuiSettingsStorage;
            _brokerItemSelectorViewModelFactory = brokerItemSelectorViewModelFactory;
            _brokerGroupItemSelectorViewModelFactory = brokerGroupItemSelectorViewModelFactory;
            _brokerSeparatorSelectorViewModelFactory = brokerSeparatorSelectorViewModelFactory;
            _crossBrokerAccountCreationGuiSettingsLoadingService = crossBrokerAccountCreationGuiSettingsLoadingService;
            _brokersWithAvailableAccountCreationDetectionService = brokersWithAvailableAccountCreationDetectionService;
            _brokerCopyPlantStatusRepository = brokerCopyPlantStatusRepository;
            _brokerIsAvailableInCurrentConfigurationProvider = brokerIsAvailableInCurrentConfigurationProvider;
            _buildConfiguration = buildConfiguration;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _createCrossBrokerAccountOAuthService = createCrossBrokerAccountOAuthService;
            _amplitudeAnalyticsService = amplitudeAnalyticsService;
            // One private token per page instance; LoadAsync receives its public side.
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // RecreateAccountCreationForms is handed to the field as its callback, so assigning a
            // different broker starts a form rebuild.
            _selectedBroker = MobileThreadSafeFields.CreateMutable<IBrokerSelectorViewModel>(this,
                RecreateAccountCreationForms);
            // Each selection field gets its own callback, which clears the other flag and swaps
            // the validated form.
            _isLiveSelected = MobileThreadSafeFields.CreateMutable<Boolean>(this, OnLiveSelectedChanged);
            _isDemoSelected = MobileThreadSafeFields.CreateMutable<Boolean>(this, OnDemoSelectedChanged);
            // True only on a build with broker OAuth enabled where in-app demo creation is not
            // allowed; with OAuth disabled it is always false whatever the settings say.
            _isUsingWebViewForDemoAccountCreation =
                CalculatedFields.CreateCalculatedField(this, nameof(IsUsingWebViewForDemoAccountCreation),
                    () => _buildConfiguration.IsBrokerOAuthEnabled && !IsDemoAccountInAppCreationAllowed);
            _isUsingWebViewForLiveAccountCreation =
                CalculatedFields.CreateCalculatedField(this, nameof(IsUsingWebViewForLiveAccountCreation),
                    () => _buildConfiguration.IsBrokerOAuthEnabled && !IsLiveAccountInAppCreationAllowed);
            // Both commands' can-execute predicates depend on flags and links that change during a
            // recreate, so RaiseCanExecuteChanged is called on them after settings are processed.
            CreateLiveAccountByLinkCommand = mobileRelayCommandFactory.Create(CreateLiveAccountByLink, CanCreateLiveAccountByLink);
            CreateDemoAccountByLinkCommand = mobileRelayCommandFactory.Create(CreateDemoAccountByLink, CanCreateDemoAccountByLink);
            // Picker arguments in order: the setter applied to the chosen item, the picker title,
            // the item source (the current Brokers collection) and the current selection.
            SelectBrokerCommand = pickerNavigationCommandFactory.Create<IBrokerSelectorViewModel>(
                result => { SelectedBroker = result; }
                ,
                () => MobileStrings.SelectBroker,
                () => Brokers.NotNull(),
                () => SelectedBroker);
            // Created once and reused: every new demo and live form made later receives these same
            // storage instances.
            _crossBrokerCreateDemoAccountPropertiesStorage =
                crossBrokerCreateDemoAccountPropertiesStorageFactory.Create();
            _crossBrokerCreateLiveAccountPropertiesStorage =
                crossBrokerCreateLiveAccountPropertiesStorageFactory.Create();
            // The string is the operation's name and RecreateAccountCreationFormsAsync is the work
            // it runs when started.
            _recreateOperation = singularAsyncOperationFactory.Create("CreateCrossBrokerAccountViewModel",
                RecreateAccountCreationFormsAsync);
            // These four events affect which brokers are listed or how they are titled and
            // flagged, so each one rebuilds the whole broker list.
            _brokerIsSuspendedProvider.Changed += RecreateBrokerViewModels;
            _brokerConfigurationRepository.SetChanged += RecreateBrokerViewModels;
            _brokerShortTitleRepository.IsReadyChanged += RecreateBrokerViewModels;
            _brokerCopyPlantStatusRepository.IsReadyChanged += RecreateBrokerViewModels;
            // These events only affect the settings, sponsor data or OAuth readiness for the
            // current broker, so they rebuild the forms but keep the list.
            _crossBrokerAccountCreationGuiSettingsLoadingService.IsReadyChanged += RecreateAccountCreationForms;
            _createAccountSettingsFactory.IsReadyChanged += OnCreateAccountSettingsFactoryIsReadyChanged;
            _sponsorInfoRepository.IsReadyChanged += RecreateAccountCreationForms;
            _sponsorInfoRepository.SponsorInfoChanged += RecreateAccountCreationForms;
            _createCrossBrokerAccountOAuthService.IsReadyChanged += RecreateAccountCreationForms;
            // Initial build; if a repository is not ready yet, the matching IsReadyChanged event
            // above runs this again later.
            RecreateBrokerViewModels();
        }


        public override String Title => MobileStrings.ManageAccountsView_NewTradingAccount;

        /// <summary>
        /// Contains group header and separator view models as well as broker items; only broker
        /// items lead to forms.
        /// </summary>
        public UIThreadCollection<IBrokerSelectorViewModel> Brokers
        {
            get { return _brokersUIThreadCollection; }
            private set { SetProperty(ref _brokersUIThreadCollection, value); }
        }

        /// <summary>
        /// Setting this, including to null, starts a form rebuild through the field's callback.
        /// </summary>
        public IBrokerSelectorViewModel SelectedBroker
        {
            get { return _selectedBroker.Get(); }
            set { _selectedBroker.Set(value); }
        }

        /// <summary>
        /// Set to true at the start of every list rebuild and back to false only when the list is
        /// built, so it stays true while either repository is not ready.
        /// </summary>
        public Boolean IsBrokerConfigurationLoading
        {
            get { return _isBrokerConfigurationLoading; }
            private set { SetProperty(ref _isBrokerConfigurationLoading, value); }
        }

        public Boolean IsGuiSettingsLoading
        {
            get { return _isGuiSettingsLoading; }
            private set { SetProperty(ref _isGuiSettingsLoading, value); }
        }

        public Boolean IsLiveSelected
        {
            get { return _isLiveSelected.Get(); }
            set { _isLiveSelected.Set(value); }
        }

        public Boolean IsDemoSelected
        {
            get { return _isDemoSelected.Get(); }
            set { _isDemoSelected.Set(value); }
        }

        /// <summary>
        /// This flag and the three that follow are assigned only in ProcessLiveAndDemoSettings; the
        /// two in-app flags start as true.
        /// </summary>
        public Boolean IsLiveAccountCreationAllowed
        {
            get { return _isLiveAccountCreationAllowed; }
            private set { SetProperty(ref _isLiveAccountCreationAllowed, value); }
        }

        public Boolean IsDemoAccountCreationAllowed
        {
            get { return _isDemoAccountCreationAllowed; }
            private set { SetProperty(ref _isDemoAccountCreationAllowed, value); }
        }

        public Boolean IsLiveAccountInAppCreationAllowed
        {
            get { return _isLiveAccountInAppCreationAllowed; }
            private set { SetProperty(ref _isLiveAccountInAppCreationAllowed, value); }
        }

        public Boolean IsDemoAccountInAppCreationAllowed
        {
            get { return _isDemoAccountInAppCreationAllowed; }
            private set { SetProperty(ref _isDemoAccountInAppCreationAllowed, value); }
        }

        public ICreateLiveAccountFormViewModel LiveFormViewModel
        {
            get { return _liveFormViewModel; }
            private set { SetProperty(ref _liveFormViewModel, value); }
        }

        public ICreateDemoAccountFormViewModel DemoFormViewModel
        {
            get { return _demoFormViewModel; }
            private set { SetProperty(ref _demoFormViewModel, value); }
        }

        /// <summary>
        /// Enabled only when creation is allowed but not in-app, and either OAuth is on or a link
        /// is known; see CanCreateLiveAccountByLink.
        /// </summary>
        public IMobileCommand CreateLiveAccountByLinkCommand { get; }

        public IMobileCommand CreateDemoAccountByLinkCommand { get; }

        public IMobileCommand SelectBrokerCommand { get; }

        /// <summary>
        /// Read from the calculated field, whose value changes only when Refresh is called on it.
        /// </summary>
        public Boolean IsUsingWebViewForDemoAccountCreation => _isUsingWebViewForDemoAccountCreation.Value;

        public Boolean IsUsingWebViewForLiveAccountCreation => _isUsingWebViewForLiveAccountCreation.Value;

        /// <summary>
        /// Fixed screen identifier used for analytics of this page.
        /// </summary>
        public override String AnalyticScreenId => "CreateCrossBrokerAccount";


        /// <summary>
        /// Logs the new readiness value before starting the same rebuild the other readiness events
        /// start.
        /// </summary>
        private void OnCreateAccountSettingsFactoryIsReadyChanged()
        {
            _logger.Info($"CreateAccountSettingsFactory IsReady changed to {_createAccountSettingsFactory.IsReady}");
            RecreateAccountCreationForms();
        }

        /// <summary>
        /// Logs the analytics event, then takes the OAuth route when the build enables it, so the
        /// stored link is ignored in that case. The OAuth call gets PublicCancellationToken.None,
        /// so disposing the page does not cancel it. Without OAuth and without a link it returns
        /// silently.
        /// </summary>
        private async void CreateDemoAccountByLink()
        {
            _amplitudeAnalyticsService.LogEvent("OpenDemoAccountButton");
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                await _createCrossBrokerAccountOAuthService.CreateAccountByOAuthLink(AccountCreationType.Demo,
                    PublicCancellationToken.None);
                return;
            }

            if (_demoAccountLink == null)
            {
                return;
            }

            await _browserService.OpenExternalBrowser(_demoAccountLink);
        }

        /// <summary>
        /// Mirror of CreateDemoAccountByLink for live accounts: analytics event, then OAuth when
        /// enabled, otherwise the external browser with _liveAccountLink when one is set.
        /// </summary>
        private async void CreateLiveAccountByLink()
        {
            _amplitudeAnalyticsService.LogEvent("OpenLiveAccountButton");
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                await _createCrossBrokerAccountOAuthService.CreateAccountByOAuthLink(AccountCreationType.Live,
                    PublicCancellationToken.None);
                return;
            }

            if (_liveAccountLink == null)
            {
                return;
            }

            await _browserService.OpenExternalBrowser(_liveAccountLink);
        }

        /// <summary>
        /// Checks run in order: creation must be allowed, must not be in-app (the form is used
        /// instead), then OAuth alone is enough. Otherwise a link is required. For example,
        /// allowed=true, in-app=false, OAuth off and _liveAccountLink null gives false.
        /// </summary>
        private Boolean CanCreateLiveAccountByLink()
        {
            if (!IsLiveAccountCreationAllowed)
            {
                return false;
            }

            if (IsLiveAccountInAppCreationAllowed)
            {
                return false;
            }

            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                return true;
            }

            return _liveAccountLink != null;
        }

        /// <summary>
        /// Same order of checks as the live version, using the demo flags and _demoAccountLink.
        /// </summary>
        private Boolean CanCreateDemoAccountByLink()
        {
            if (!IsDemoAccountCreationAllowed)
            {
                return false;
            }

            if (IsDemoAccountInAppCreationAllowed)
            {
                return false;
            }

            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                return true;
            }

            return _demoAccountLink != null;
        }

        /// <summary>
        /// Tears down the old list first, so while a repository is not ready the picker has no
        /// items and no selection, and the loading flag stays true. A broker is kept only if it is
        /// available in the current configuration; for non-Copy builds it must also support account
        /// creation.
        /// </summary>
        private void RecreateBrokerViewModels()
        {
            _logger.Info("RecreateBrokerViewModels started");
            IsBrokerConfigurationLoading = true;
            // This also sets SelectedBroker to null, which starts a form rebuild that returns at
            // its first check.
            DisposeOldBrokerViewModels();
            if (!_brokerShortTitleRepository.IsReady)
            {
                _logger.Info("BrokerShortTitleRepository is Not Ready");
                return;
            }

            if (!_brokerCopyPlantStatusRepository.IsReady)
            {
                _logger.Info("BrokerCopyPlantStatusRepository is Not Ready");
                return;
            }

            var resultingBrokerViewModels = new List<IBrokerSelectorViewModel>();

            var availableBrokers =
                _brokerConfigurationRepository.Set
                    .Select(brokerConfiguration => brokerConfiguration.Value)
                                        .Where(configuration =>
                                        {
                                            // Copy builds list every broker available in the
                                            // current configuration, whether or not account
                                            // creation is possible for it.
                                            if (_buildConfiguration.CrossBrokerType == CrossBrokerType.Copy)
                                            {
             return _brokerIsAvailableInCurrentConfigurationProvider.IsAvailable(configuration.ImmutableSimplifiedName);
                    }

                     return _brokersWithAvailableAccountCreationDetectionService.CanCreateAccount(configuration)
                     && _brokerIsAvailableInCurrentConfigurationProvider.IsAvailable(configuration.ImmutableSimplifiedName);
                    }
                    ).ToArray();
            _logger.Info($"availableBrokers:{availableBrokers.Length}");
            // Each configuration becomes one broker item with its title and copy flag resolved by
            // CreateBrokerItemSelectorViewModel.
            var brokerViewModels = availableBrokers
                .Select(CreateBrokerItemSelectorViewModel).ToArray();

            // Featured brokers go first under their header; the rest follow after a separator,
            // which is added only when the featured group is not empty.
            AddFeaturedBrokerViewModels(brokerViewModels, resultingBrokerViewModels);
            AddSimpleBrokerViewModels(brokerViewModels, resultingBrokerViewModels);

            Brokers = resultingBrokerViewModels.AsUIThreadCollection();
            // The default is chosen from the broker items only, never from the header or separator
            // entries in Brokers.
            SelectedBroker = GetDefaultSelectedBroker(brokerViewModels);
            IsBrokerConfigurationLoading = false;
            _logger.Info("RecreateBrokerViewModels finished");
        }

        /// <summary>
        /// Copy builds pick the broker matching the trading account's broker name, and get null
        /// when none matches. Other builds prefer the current broker configuration and fall back to
        /// the first item. An empty array gives null either way, which leaves no forms built.
        /// </summary>
        private IBrokerItemSelectorViewModel GetDefaultSelectedBroker(IBrokerItemSelectorViewModel[] brokerViewModels)
        {
            if(_buildConfiguration.CrossBrokerType == CrossBrokerType.Copy)
            {
             return brokerViewModels.FirstOrDefault(vm =>
                 vm.Configuration.ImmutableSimplifiedName == _tradingAccountInfoRepository.TradingAccountInfo.BrokerName);
            }

            var brokerViewModel = brokerViewModels.FirstOrDefault(vm =>
                vm.Configuration.ImmutableSimplifiedName == _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName);
            return brokerViewModel ?? brokerViewModels.FirstOrDefault();
        }

        /// <summary>
        /// Disposes the collection before dropping it. Clearing SelectedBroker here also starts a
        /// form rebuild, which stops at once because nothing is selected.
        /// </summary>
        private void DisposeOldBrokerViewModels()
        {
            Brokers?.Dispose();
            Brokers = null;
            SelectedBroker = null;
        }

        /// <summary>
        /// Uses the short title when the repository has one for the broker, otherwise the
        /// configuration name. The broker is copy-enabled only when its plant status equals
        /// PlantStatus.Copy.
        /// </summary>
        private IBrokerItemSelectorViewModel CreateBrokerItemSelectorViewModel(IBrokerConfiguration brokerConfiguration)
        {
            var title = _brokerShortTitleRepository.GetTitle(
                            brokerConfiguration.ImmutableSimplifiedName)
                        ?? brokerConfiguration.Name;
            var isCopyEnabled = _brokerCopyPlantStatusRepository.GetPlantStatus(brokerConfiguration.PlantId) ==
                                PlantStatus.Copy;
            return _brokerItemSelectorViewModelFactory.Create(title, isCopyEnabled, brokerConfiguration);
        }

        /// <summary>
        /// Ordering keys: copy-enabled first (false sorts before true on !IsCopyEnabled), then
        /// SortingNumber, then title. For example, A (copy, 2), B (no copy, 1) and C (copy, 1) come
        /// out as C, A, B. A header item precedes the group.
        /// </summary>
        private void AddFeaturedBrokerViewModels(IEnumerable<IBrokerItemSelectorViewModel> brokerViewModels,
            List<IBrokerSelectorViewModel> resultingBrokerViewModels)
        {
            var sortedViewModels = brokerViewModels
                .Where(vm => vm.IsFeaturedBroker)
                .OrderBy(vm => !vm.IsCopyEnabled)
                .ThenBy(vm => vm.Configuration.SortingNumber)
                .ThenBy(vm => vm.BrokerTitle)
                .ToArray();

            if (!sortedViewModels.Any())
            {
                return;
            }

            // Only the first item of the group is flagged, which the group's header styling can
            // use.
            sortedViewModels.First().IsFirstInGroup = true;
            var groupItemSelectorViewModel = _brokerGroupItemSelectorViewModelFactory.Create(MobileStrings.FeaturedBrokers);
            resultingBrokerViewModels.Add(groupItemSelectorViewModel);
            resultingBrokerViewModels.AddRange(sortedViewModels);
        }

        /// <summary>
        /// Same ordering as the featured group, but the group has no header; a separator may
        /// precede it instead.
        /// </summary>
        private void AddSimpleBrokerViewModels(IEnumerable<IBrokerItemSelectorViewModel> brokerViewModels,
            List<IBrokerSelectorViewModel> resultingBrokerViewModels)
        {
            var sortedViewModels = brokerViewModels
                .Where(vm => !vm.IsFeaturedBroker)
                .OrderBy(vm => !vm.IsCopyEnabled)
                .ThenBy(vm => vm.Configuration.SortingNumber)
                .ThenBy(vm => vm.BrokerTitle)
                .ToArray();

            if (!sortedViewModels.Any())
            {
                return;
            }

            // Flagged before the separator check, so the first plain broker is marked whether or
            // not a featured group exists.
            sortedViewModels.First().IsFirstInGroup = true;

            AddSeparatorViewModelIfNeeded(resultingBrokerViewModels);
            resultingBrokerViewModels.AddRange(sortedViewModels);
        }

        /// <summary>
        /// Adds a separator only when something is already in the list, which here means the
        /// featured header and items were added.
        /// </summary>
        private void AddSeparatorViewModelIfNeeded(ICollection<IBrokerSelectorViewModel> resultingBrokerViewModels)
        {
            if (!resultingBrokerViewModels.Any())
            {
                return;
            }

            var separatorSelectorViewModel = _brokerSeparatorSelectorViewModelFactory.Create();
            resultingBrokerViewModels.Add(separatorSelectorViewModel);
        }

        /// <summary>
        /// Acts only when live becomes selected. Clearing IsDemoSelected calls
        /// OnDemoSelectedChanged with false, which returns at once, so the two callbacks do not
        /// bounce.
        /// </summary>
        private void OnLiveSelectedChanged(Boolean isSelected)
        {
            if (!isSelected)
            {
                return;
            }

            // Moves validation from the demo form to the live form, so only the visible form takes
            // part in the page's validation.
            IsDemoSelected = false;
            if (DemoFormViewModel != null)
            {
                RemoveChildrenFromValidation(DemoFormViewModel);
            }

            if (LiveFormViewModel != null)
            {
                AddChildrenForValidation(LiveFormViewModel);
            }
        }

        /// <summary>
        /// Mirror of OnLiveSelectedChanged: clears live and swaps validation from the live form to
        /// the demo form.
        /// </summary>
        private void OnDemoSelectedChanged(Boolean isSelected)
        {
            if (!isSelected)
            {
                return;
            }

            IsLiveSelected = false;
            if (LiveFormViewModel != null)
            {
                RemoveChildrenFromValidation(LiveFormViewModel);
            }

            if (DemoFormViewModel != null)
            {
                AddChildrenForValidation(DemoFormViewModel);
            }
        }

        /// <summary>
        /// Runs a chain of checks, each of which can end the run and leave IsGuiSettingsLoading
        /// true: a real broker must be selected, the settings service must be ready, the settings
        /// load must succeed, and the settings factory, sponsor repository and, under OAuth, the
        /// OAuth service must be ready. A later readiness event starts it again.
        /// </summary>
        private async Task RecreateAccountCreationFormsAsync(IPublicCancellationToken token)
        {
            _logger.Info("RecreateAccountCreationFormsAsync started");
            IsGuiSettingsLoading = true;
            _liveAccountLink = null;
            _demoAccountLink = null;
            _logger.Info("SelectedBroker:" + (SelectedBroker == null ? String.Empty : SelectedBroker.GetType().FullName));
            // Group header and separator entries, as well as null, are not
            // IBrokerItemSelectorViewModel, so they end the run here.
            if (SelectedBroker is not IBrokerItemSelectorViewModel selectedBroker)
            {
                return;
            }

            _logger.Info("SelectedBroker:" + selectedBroker.Configuration.ImmutableSimplifiedName);
            _logger.Info(
                $"CrossBrokerAccountCreationGuiSettingsLoadingService.IsReady:{_crossBrokerAccountCreationGuiSettingsLoadingService.IsReady}");
            if (!_crossBrokerAccountCreationGuiSettingsLoadingService.IsReady)
            {
                return;
            }

            _selectedBrokerConfiguration = selectedBroker.Configuration;
            var brokerImmutableName = _selectedBrokerConfiguration.ImmutableSimplifiedName;

            // Drops a cached success that belongs to another broker. For example, after a
            // successful load for X, selecting Y clears the cache and loads again, while
            // reselecting X reuses the result.
            if (_crossBrokerAccountCreationGuiSettingsResultSelectedBrokerImmutableSimplifiedName != null &&
                _crossBrokerAccountCreationGuiSettingsResult &&
                _crossBrokerAccountCreationGuiSettingsResultSelectedBrokerImmutableSimplifiedName !=
                brokerImmutableName)
            {
                _crossBrokerAccountCreationGuiSettingsResultSelectedBrokerImmutableSimplifiedName = null;
                _crossBrokerAccountCreationGuiSettingsResult = false;
            }

            _logger.Info(
                "crossBrokerAccountCreationGuiSettingsResultSelectedBrokerImmutableSimplifiedName:" + _crossBrokerAccountCreationGuiSettingsResultSelectedBrokerImmutableSimplifiedName);
            _logger.Info($"crossBrokerAccountCreationGuiSettingsResult:{_crossBrokerAccountCreationGuiSettingsResult}");
            if (!_crossBrokerAccountCreationGuiSettingsResult)
            {
                // Loads only when there is no cached success; the private token ties the load to
                // the page's lifetime.
                _crossBrokerAccountCreationGuiSettingsResult =
                    await _crossBrokerAccountCreationGuiSettingsLoadingService
                        .LoadAsync(brokerImmutableName, _privateCancellationToken.PublicToken)
                        .HandleCancellationForValueTypeResult();
            }

            if (!_crossBrokerAccountCreationGuiSettingsResult)
            {
                _logger.Info("crossBrokerAccountCreationGuiSettingsResult==false, return");
                return;
            }

            // Records which broker the successful result belongs to, for the check above on the
            // next run.
            _crossBrokerAccountCreationGuiSettingsResultSelectedBrokerImmutableSimplifiedName =
                brokerImmutableName;
            _logger.Info(
                "crossBrokerAccountCreationGuiSettingsResultSelectedBrokerImmutableSimplifiedName:" + _crossBrokerAccountCreationGuiSettingsResultSelectedBrokerImmutableSimplifiedName);
            _logger.Info($"createAccountSettingsFactory.IsReady:{_createAccountSettingsFactory.IsReady}");
            _logger.Info($"sponsorInfoRepository.IsReady:{_sponsorInfoRepository.IsReady}");
            // && binds tighter than ||, so the OAuth service's readiness matters only when the
            // build enables broker OAuth.
            if (!_createAccountSettingsFactory.IsReady || !_sponsorInfoRepository.IsReady ||
                _buildConfiguration.IsBrokerOAuthEnabled && !_createCrossBrokerAccountOAuthService.IsReady)
            {
                return;
            }

            // The flags and links must be final before the calculated fields and command states
            // are refreshed below.
            await ProcessLiveAndDemoSettings();

            _isUsingWebViewForDemoAccountCreation.Refresh();
            _isUsingWebViewForLiveAccountCreation.Refresh();
            CreateDemoAccountByLinkCommand.RaiseCanExecuteChanged();
            CreateLiveAccountByLinkCommand.RaiseCanExecuteChanged();
            _logger.Info($"_isUsingWebViewForDemoAccountCreation:{_isUsingWebViewForDemoAccountCreation.Value}," +
                         $" _isUsingWebViewForLiveAccountCreation:{_isUsingWebViewForLiveAccountCreation.Value}, " +
                         $"CreateDemoAccountByLinkCommand.CanExecute:{CreateDemoAccountByLinkCommand.CanExecute()}, " +
                         $"CreateLiveAccountByLinkCommand.CanExecute:{CreateLiveAccountByLinkCommand.CanExecute()}");
            // Checked after settings are applied but before forms are rebuilt, so a superseded run
            // does not create forms.
            if (token.IsCanceled)
            {
                return;
            }

            // Logs a developer error and continues; RecreateLiveForm and RecreateDemoForm check
            // the same flag and return without building.
            if (!_createAccountSettingsFactory.IsReady)
            {
                _logger.DevError("Why are we here if CreateAccountSettingsFactory is not ready? CTXM-13692");
            }

            // Live first, then demo; both must exist before the tab selection below adds one of
            // them to validation.
            await RecreateLiveForm();
            await RecreateDemoForm();

            // Live wins whenever it is allowed; otherwise demo is selected even if demo creation
            // is not allowed either.
            if (IsLiveAccountCreationAllowed)
            {
                IsLiveSelected = true;
            }
            else
            {
                IsDemoSelected = true;
            }

            IsGuiSettingsLoading = false;
        }

        /// <summary>
        /// Single entry point used by every event that requires the forms to be rebuilt.
        /// </summary>
        private void RecreateAccountCreationForms()
        {
            _recreateOperation.Start();
        }

        /// <summary>
        /// Under OAuth the flags come from the OAuth service and the settings sections are not
        /// read; otherwise they come from the GUI settings sections and sponsor data, and the links
        /// are set too.
        /// </summary>
        private async Task ProcessLiveAndDemoSettings()
        {
            _logger.Info($"buildConfiguration.IsBrokerOAuthEnabled:{_buildConfiguration.IsBrokerOAuthEnabled}");
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                if (!_createCrossBrokerAccountOAuthService.IsReady)
                {
                    return;
                }

                // Under OAuth live creation is never in-app, so the live side always goes through
                // the OAuth command when allowed.
                IsLiveAccountCreationAllowed =
                    await _createCrossBrokerAccountOAuthService.GetIsLiveAccountCreationAllowedAsync(PublicCancellationToken.None);
                IsLiveAccountInAppCreationAllowed = false;
                IsDemoAccountCreationAllowed = _createCrossBrokerAccountOAuthService.IsDemoAccountCreationAllowed;
                IsDemoAccountInAppCreationAllowed = _createCrossBrokerAccountOAuthService.IsDemoAccountInAppCreationAllowed;
                _logger.Info($"IsLiveAccountCreationAllowed:{IsLiveAccountCreationAllowed}, " +
                             $"IsLiveAccountInAppCreationAllowed:{IsLiveAccountInAppCreationAllowed}, " +
                             $"IsDemoAccountCreationAllowed:{IsDemoAccountCreationAllowed}, " +
                             $"IsDemoAccountInAppCreationAllowed:{IsDemoAccountInAppCreationAllowed}");
                return;
            }

            // Both sections are read for the broker whose settings were just loaded.
            _liveAccountSettings = _accountCreationGuiSettingsStorage.GetSection<CreateLiveAccountSettingsSection>();
            _demoAccountSettings = _accountCreationGuiSettingsStorage.GetSection<CreateDemoAccountSettingsSection>();
            _logger.Info(
                $"_liveAccountSettings.AllowCreationOfAdditionalLiveAccounts:{_liveAccountSettings.AllowCreationOfAdditionalLiveAccounts}, " +
                $"_demoAccountSettings.AllowCreationOfAdditionalDemoAccounts:{_demoAccountSettings.AllowCreationOfAdditionalDemoAccounts}");
            // When neither kind of additional account is allowed, all four flags go false and both
            // links stay null from the reset, so every creation path is disabled.
            if (!_liveAccountSettings.AllowCreationOfAdditionalLiveAccounts &&
                !_demoAccountSettings.AllowCreationOfAdditionalDemoAccounts)
            {
                IsLiveAccountCreationAllowed = false;
                IsLiveAccountInAppCreationAllowed = false;
                IsDemoAccountCreationAllowed = false;
                IsDemoAccountInAppCreationAllowed = false;
                _logger.Info($"IsLiveAccountCreationAllowed:{IsLiveAccountCreationAllowed}, " +
                             $"IsLiveAccountInAppCreationAllowed:{IsLiveAccountInAppCreationAllowed}, " +
                             $"IsDemoAccountCreationAllowed:{IsDemoAccountCreationAllowed}, " +
                             $"IsDemoAccountInAppCreationAllowed:{IsDemoAccountInAppCreationAllowed}");
                return;
            }

            // A sponsor referral link overrides the demo settings section for both the link and
            // the flags.
            var useReferralLinkForDemoAccountCreation = UseReferralLinkForDemoAccountCreation();
            _logger.Info($"useReferralLinkForDemoAccountCreation:{useReferralLinkForDemoAccountCreation}");
            if (useReferralLinkForDemoAccountCreation)
            {
                // Creation is forced on here even if the section disallows additional demo
                // accounts, and the link opens in the browser instead of an in-app form.
                _demoAccountLink = _sponsorInfoRepository.SponsorInfo?.BrokerReferralLink;
                IsDemoAccountCreationAllowed = true;
                IsDemoAccountInAppCreationAllowed = false;
                _logger.Info($"IsDemoAccountCreationAllowed:{IsDemoAccountCreationAllowed}, " +
                             $"IsDemoAccountInAppCreationAllowed:{IsDemoAccountInAppCreationAllowed}");
            }
            else
            {
                // Without a referral, the section decides: its URL, its allow flag, and in-app
                // only when the creation method is InApp.
                _demoAccountLink = _demoAccountSettings.CreateAccountUrl;
                IsDemoAccountCreationAllowed = _demoAccountSettings.AllowCreationOfAdditionalDemoAccounts;
                IsDemoAccountInAppCreationAllowed =
                    _demoAccountSettings.DemoAccountCreationMethod == AccountCreationMethod.InApp;
                _logger.Info($"IsDemoAccountCreationAllowed:{IsDemoAccountCreationAllowed}, " +
                             $"IsDemoAccountInAppCreationAllowed:{IsDemoAccountInAppCreationAllowed}");
            }

            // Same decision for live, made independently of demo, so one side can use the referral
            // link while the other uses the settings.
            var useReferralLinkForLiveAccountCreation = UseReferralLinkForLiveAccountCreation();
            _logger.Info($"useReferralLinkForLiveAccountCreation:{useReferralLinkForLiveAccountCreation}");
            if (useReferralLinkForLiveAccountCreation)
            {
                _liveAccountLink = _sponsorInfoRepository.SponsorInfo?.BrokerReferralLink;
                IsLiveAccountCreationAllowed = true;
                IsLiveAccountInAppCreationAllowed = false;
                _logger.Info($"IsLiveAccountCreationAllowed:{IsLiveAccountCreationAllowed}, " +
                             $"IsLiveAccountInAppCreationAllowed:{IsLiveAccountInAppCreationAllowed}");
            }
            else
            {
                // The broker configuration's own URL is preferred; a null or empty one falls back
                // to the section URL.
                _liveAccountLink = _selectedBrokerConfiguration?.AccountCreationUrl;
                if (_liveAccountLink.IsNullOrEmpty())
                {
                    _liveAccountLink = _liveAccountSettings.CreateAccountUrl;
                }

                IsLiveAccountCreationAllowed = _liveAccountSettings.AllowCreationOfAdditionalLiveAccounts;
                IsLiveAccountInAppCreationAllowed =
                    _liveAccountSettings.LiveAccountCreationMethod == AccountCreationMethod.InApp;
                _logger.Info($"liveAccountLink:{_liveAccountLink}, " +
                             $"IsLiveAccountCreationAllowed:{IsLiveAccountCreationAllowed}, " +
                             $"IsLiveAccountInAppCreationAllowed:{IsLiveAccountInAppCreationAllowed}");
            }
        }

        /// <summary>
        /// True only when sponsor info and its settings exist, the demo redirect flag is set and
        /// the referral link has characters; an empty link gives false, so the settings section is
        /// used.
        /// </summary>
        private Boolean UseReferralLinkForDemoAccountCreation()
        {
            var sponsorInfo = _sponsorInfoRepository.SponsorInfo;
            if (sponsorInfo?.SponsorSettings != null && sponsorInfo.SponsorSettings.DemoAccountCreationRedirect)
            {
                return _sponsorInfoRepository.SponsorInfo.BrokerReferralLink.HasChars();
            }

            return false;
        }

        /// <summary>
        /// Same rule as the demo check, using the live redirect flag.
        /// </summary>
        private Boolean UseReferralLinkForLiveAccountCreation()
        {
            var sponsorInfo = _sponsorInfoRepository.SponsorInfo;
            if (sponsorInfo?.SponsorSettings != null && sponsorInfo.SponsorSettings.LiveAccountCreationRedirect)
            {
                return _sponsorInfoRepository.SponsorInfo.BrokerReferralLink.HasChars();
            }

            return false;
        }

        /// <summary>
        /// Disposes the current form, then, when a broker configuration exists, asks the factory
        /// for live settings for its name and plant id and builds a new form over the shared live
        /// properties storage.
        /// </summary>
        private async Task RecreateLiveForm()
        {
            if (!_createAccountSettingsFactory.IsReady)
            {
                _logger.Info("Why are we in RecreateLiveForm if CreateAccountSettingsFactory is not ready? CTXM-13692");
                return;
            }

            LiveFormViewModel?.Dispose();

            if (_selectedBrokerConfiguration == null)
            {
                return;
            }

            var createAccountSettings =
                await _createAccountSettingsFactory.CreateLiveAccountSettings(
                    _selectedBrokerConfiguration.ImmutableSimplifiedName, _selectedBrokerConfiguration.PlantId);
            LiveFormViewModel = _liveFormViewModelFactory.Create(createAccountSettings,
                _crossBrokerCreateLiveAccountPropertiesStorage);
        }

        /// <summary>
        /// Same steps as RecreateLiveForm, using demo settings, the demo factory and the shared
        /// demo storage.
        /// </summary>
        private async Task RecreateDemoForm()
        {
            if (!_createAccountSettingsFactory.IsReady)
            {
                _logger.Info("Why are we in RecreateDemoForm if CreateAccountSettingsFactory is not ready? CTXM-13692");
                return;
            }

            DemoFormViewModel?.Dispose();

            if (_selectedBrokerConfiguration == null)
            {
                return;
            }

            var createAccountSettings =
                await _createAccountSettingsFactory.CreateDemoAccountSettings(
                    _selectedBrokerConfiguration.ImmutableSimplifiedName, _selectedBrokerConfiguration.PlantId);
            DemoFormViewModel = _demoFormViewModelFactory.Create(createAccountSettings,
                _crossBrokerCreateDemoAccountPropertiesStorage);
        }

        /// <summary>
        /// Cancels first, so a pending settings load is stopped before the operation that awaits it
        /// is disposed. Then it removes every handler added in the constructor, disposes fields,
        /// forms, commands and the broker list, and finally calls the base Dispose.
        /// </summary>
        public override void Dispose()
        {
            _privateCancellationToken.TryCancel();
            _recreateOperation.Dispose();
            _brokerIsSuspendedProvider.Changed -= RecreateBrokerViewModels;
            _brokerConfigurationRepository.SetChanged -= RecreateBrokerViewModels;
            _brokerShortTitleRepository.IsReadyChanged -= RecreateBrokerViewModels;
            _brokerCopyPlantStatusRepository.IsReadyChanged -= RecreateBrokerViewModels;
            _crossBrokerAccountCreationGuiSettingsLoadingService.IsReadyChanged -= RecreateAccountCreationForms;
            _createAccountSettingsFactory.IsReadyChanged -= OnCreateAccountSettingsFactoryIsReadyChanged;
            _sponsorInfoRepository.IsReadyChanged -= RecreateAccountCreationForms;
            _sponsorInfoRepository.SponsorInfoChanged -= RecreateAccountCreationForms;
            _createCrossBrokerAccountOAuthService.IsReadyChanged -= RecreateAccountCreationForms;
            _crossBrokerAccountCreationGuiSettingsLoadingService.Clear();

            _selectedBroker.Dispose();
            _isLiveSelected.Dispose();
            _isDemoSelected.Dispose();
            LiveFormViewModel?.Dispose();
            DemoFormViewModel?.Dispose();
            SelectBrokerCommand.Dispose();
            CreateLiveAccountByLinkCommand.Dispose();
            CreateDemoAccountByLinkCommand.Dispose();
            DisposeOldBrokerViewModels();
            base.Dispose();
        }
    }
}
