/*
 * Menu entry for creating a trading account through the cross-broker flow, the counterpart of the
 * demo and live entries. It is visible only in cross-broker builds where at least one configured
 * broker can have an account created. Visibility is a calculated field that is refreshed, with a
 * base visibility notification, whenever the broker-suspended provider or the broker configuration
 * set changes. Tapping pushes the cross-broker account creation view model, resolved by its
 * interface. Dispose detaches both events before disposing the command and the base.
 */
using System.Linq;
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Broker;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Menu.Items;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Commands;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.ViewModels.Apps.Menu.Items.NewAccount;

using Domain.Application.Ready;

[Export(typeof(INewTradingAccountMenuItemViewModel), InstanceKind.SingleInstance)]
public sealed class NewTradingAccountMenuItemViewModel : MenuItemViewModelBase, INewTradingAccountMenuItemViewModel
{
    /// <summary>
    /// A single static logger shared by all instances, used to record each visibility calculation.
    /// </summary>
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NewTradingAccountMenuItemViewModel));

    private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
    private readonly IBrokerIsSuspendedProvider _brokerIsSuspendedProvider;
    private readonly IBrokersWithAvailableAccountCreationDetectionService _brokersWithAvailableAccountCreationDetectionService;
    private readonly IBuildConfiguration _buildConfiguration;

    private readonly ICalculatedField<bool> _isVisible;
    private readonly INavigationService _navigationService;

    public NewTradingAccountMenuItemViewModel(ICurrentCultureService currentCultureService, 
        IMobileRelayCommandFactory mobileRelayCommandFactory, IBuildConfiguration buildConfiguration,
        INavigationService navigationService, IBrokerConfigurationRepository brokerConfigurationRepository,
        IBrokersWithAvailableAccountCreationDetectionService brokersWithAvailableAccountCreationDetectionService,
        IBrokerIsSuspendedProvider brokerIsSuspendedProvider)
        : base(currentCultureService)
    {
        _buildConfiguration = buildConfiguration;
        _navigationService = navigationService;
        _brokerConfigurationRepository = brokerConfigurationRepository;
        _brokersWithAvailableAccountCreationDetectionService = brokersWithAvailableAccountCreationDetectionService;
        _brokerIsSuspendedProvider = brokerIsSuspendedProvider;

        _isVisible = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsVisible), CalculateIsVisible);

        Command = mobileRelayCommandFactory.Create(Execute);

        // Both events share one handler that recomputes visibility and raises the base
        // notification.
        _brokerIsSuspendedProvider.Changed += OnBrokerConfigurationChanged;
        _brokerConfigurationRepository.SetChanged += OnBrokerConfigurationChanged;
    }

    public override bool IsVisible => _isVisible.Value;

    public override string Title => MobileStrings.CreateTradingAccountMenu;

    public override MenuIconType? MenuIconType => Services.Navigation.MenuIconType.NewTradingAccount;

    private void OnBrokerConfigurationChanged()
    {
        _isVisible.Refresh();
        RaiseIsVisibleChanged();
    }

    private void Execute()
    {
        _navigationService.Push<ICreateCrossBrokerAccountViewModel>();
    }

    private bool CalculateIsVisible()
    {
        var isCrossBroker = _buildConfiguration.CrossBrokerType != CrossBrokerType.None;
        // Any stops at the first broker configuration the detection service accepts, and an empty
        // set yields false. This runs even in non-cross-broker builds, so the log line always has
        // both values.
        var canCreateAccounts = _brokerConfigurationRepository.Set.Values.Any(_brokersWithAvailableAccountCreationDetectionService.CanCreateAccount);

        // Logged on every evaluation, so each refresh writes one info line.
        _logger.Info($"CanOpenCrossBrokerAccount detection, isCrossBroker={isCrossBroker}, canCreateAccounts={canCreateAccounts}");

        // Example: a cross-broker build with no broker able to create accounts gives false, and a
        // non-cross-broker build gives false whatever the brokers allow.
        return isCrossBroker && canCreateAccounts;
    }

    protected override void HandleCurrentCultureChanged() { }

    public override void Dispose()
    {
        _brokerIsSuspendedProvider.Changed -= OnBrokerConfigurationChanged;
        _brokerConfigurationRepository.SetChanged -= OnBrokerConfigurationChanged;
        Command.Dispose();

        base.Dispose();
    }
}
