/*
 * Stands in for a linked account in the account selector using only the last logged-in user's
 * information, with no account object behind it. The export creates one instance per application.
 * Four calculated fields derive the live flag, title, details and title with broker name from the
 * service, and each notifies its bound property. The Updated handler refreshes all four. The
 * commands only write trace logs, and several status properties are constants. Dispose
 * unsubscribes and disposes the commands and the logo view model that the factory created.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Broker;
using Mobile.Domain.CId.Account;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Accounts.Selector;

[Export(typeof(IDummyLinkedAccountViewModel), InstanceKind.SingleInstancePerApplication)]
public class DummyLinkedAccountViewModel : ViewModel, IDummyLinkedAccountViewModel
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DummyLinkedAccountViewModel));
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly ICalculatedField<bool> _isLive;
    private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
    private readonly ICalculatedField<string?> _shortDetailsText;
    private readonly ICalculatedField<string> _shortDisplayText;
    private readonly ICalculatedField<string?> _titleWithBrokerName;

    public DummyLinkedAccountViewModel(
        ILastLoggedInUserInformationService lastLoggedInUserInformationService,
        IBrokerLogoRepository brokerLogoRepository,
        IDummyBrokerLogoViewModelFactory brokerLogoViewModelFactory,
        IBuildConfiguration buildConfiguration
    )
    {
        _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
        _buildConfiguration = buildConfiguration;
        _lastLoggedInUserInformationService.Updated += OnLastLoggedInUserInformationUpdated;

        // Each field is tied to the property it notifies. For example, _shortDisplayText is bound
        // to Title, not to a property named after the field.
        _isLive = CalculatedFields.CreateCalculatedField(this, nameof(IsLive), CalculateIsLive);
        _shortDisplayText = CalculatedFields.CreateCalculatedField(this, nameof(Title), GenerateShortDisplayText);
        _shortDetailsText = CalculatedFields.CreateCalculatedField(this, nameof(ShortDetailsText), GenerateShortDetailsText);
        _titleWithBrokerName = CalculatedFields.CreateCalculatedField(this, nameof(TitleWithBrokerName), CalculateBrokerName);

        // The command only logs. It reports that it can execute before its state is calculated on
        // the main thread.
        ShowAccountSelectorCommand = new MobileRelayCommand(() =>
        {
            _logger.Trace($"{nameof(ShowAccountSelectorCommand)} on {nameof(DummyLinkedAccountViewModel)} invoked.");
        }, defaultCanExecuteValueBeforeCalculationInMainThread: true);
        ConfirmationRequiredCommand = new AsyncMobileRelayCommand(() =>
        {
            _logger.Trace($"{nameof(ConfirmationRequiredCommand)} on {nameof(DummyLinkedAccountViewModel)} invoked.");
            return Task.CompletedTask;
        }, defaultCanExecuteValueBeforeCalculationInMainThread: true);

        // The logo is hidden in ELRONEX builds.
        BrokerLogoViewModel = brokerLogoViewModelFactory.Create(!_buildConfiguration.IsElronexBroker);
    }

    public IMobileCommand ShowAccountSelectorCommand { get; }

    public string? TitleWithBrokerName => _titleWithBrokerName.Value;

    /// <summary>
    /// There is no real account behind this item, so Account is null.
    /// </summary>
    public ICIdTraderAccount? Account => null;

    /// <summary>
    /// Reads the service on every call instead of caching, so it always reflects the latest update.
    /// </summary>
    public bool HasName => _lastLoggedInUserInformationService.AccountName.HasChars();

    public bool IsLive => _isLive.Value;

    public bool IsSwapFree => false;

    public string? Title => _shortDisplayText.Value;

    /// <summary>
    /// IsChecked and IsFirstInGroup are plain auto properties that the caller sets. They raise no
    /// notification themselves.
    /// </summary>
    public bool IsChecked { get; set; }

    public string? ShortDetailsText => _shortDetailsText.Value;

    public IBrokerLogoViewModel BrokerLogoViewModel { get; }

    public bool TemporaryUnavailable => false;

    public bool IsUnavailable => false;

    public bool IsConfirmationRequired => false;
    public IAsyncMobileCommand ConfirmationRequiredCommand { get; }

    public bool IsFirstInGroup { get; set; }

#pragma warning disable CS0067
    public event Action? SharingStatusChanged;
#pragma warning restore CS0067

    /// <summary>
    /// This item always presents itself as the user's own account.
    /// </summary>
    public AccountSharingStatus AccountSharingStatus => AccountSharingStatus.OwnAccount;

    /// <summary>
    /// Calls GenerateShortDisplayText directly instead of reading _shortDisplayText, so the result
    /// does not depend on the order of the refreshes in the handler.
    /// </summary>
    private string? CalculateBrokerName()
    {
        var shortDisplayText = GenerateShortDisplayText();
        // Outside ELRONEX builds the broker title is put in front. For example, title "Demo Broker"
        // and name "Main" give "Demo Broker - Main".
        return _buildConfiguration.IsElronexBroker
            ? shortDisplayText
            : _lastLoggedInUserInformationService.BrokerTitle + " - " + shortDisplayText;
    }

    private bool CalculateIsLive()
    {
        return _lastLoggedInUserInformationService.EnvironmentType == EnvironmentType.Live;
    }

    private string GenerateShortDetailsText()
    {
        // A null asset class name becomes an empty string, so the details are never null.
        return _lastLoggedInUserInformationService.DepositAssetClassName ?? string.Empty;
    }

    /// <summary>
    /// Uses the account name when it has characters and the login otherwise. For example, an empty
    /// name with login 12345 gives "12345".
    /// </summary>
    private string GenerateShortDisplayText()
    {
        string shortDisplayText;
        if (!HasName)
        {
            shortDisplayText = _lastLoggedInUserInformationService.Login.ToString();
        }
        else
        {
            shortDisplayText = _lastLoggedInUserInformationService.AccountName;
        }

        return shortDisplayText ?? string.Empty;
    }

    /// <summary>
    /// Refreshes every calculated field on each update, because any of them may depend on the
    /// changed values.
    /// </summary>
    private void OnLastLoggedInUserInformationUpdated()
    {
        _isLive.Refresh();
        _shortDisplayText.Refresh();
        _shortDetailsText.Refresh();
        _titleWithBrokerName.Refresh();
    }

    public void Dispose()
    {
        _lastLoggedInUserInformationService.Updated -= OnLastLoggedInUserInformationUpdated;
        ShowAccountSelectorCommand.Dispose();
        // The logo view model is disposed here so that it drops its own subscription to the
        // service.
        BrokerLogoViewModel.Dispose();
        ConfirmationRequiredCommand.Dispose();
    }
}
