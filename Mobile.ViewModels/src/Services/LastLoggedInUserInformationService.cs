/*
 * Keeps a persisted snapshot of the current trading account in the memento for the current user
 * and exposes it through read-only properties. Authentication and current-account changes from the
 * server connection status provider, and the base class switching to another user's memento, all
 * call Update, which copies the account into MementoForCurrentUser. LoginChanged fires when the
 * stored login differs from the new one, and Updated fires after each completed copy. The
 * constructor runs Update once, so a session that is already authenticated fills the memento right
 * away.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Persistence.Initialization;
using Mobile.Domain.Persistence;
using Mobile.ViewModels.Persistence.Mementoes;
using System;
using Mobile.Domain.User;

namespace Mobile.ViewModels.Services
{
  [Export(typeof(ILastLoggedInUserInformationService))]
  public sealed class LastLoggedInUserInformationService
    : PerPellaroPersistenceServiceBase<LastLoggedInUserInformationMemento>, ILastLoggedInUserInformationService
  {
    private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
    private readonly ISharingStatusDetectionService _sharingStatusDetectionService;

    public LastLoggedInUserInformationService(IServerConnectionStatusProvider serverConnectionStatusProvider,
      ISharingStatusDetectionService sharingStatusDetectionService,
      LastLoggedInUserInformationPerPellaroMemento memento,
      ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IMementoFactory mementoFactory)
      : base(memento, cIdMainConnectionStatusProvider, mementoFactory)
    {
      _serverConnectionStatusProvider = serverConnectionStatusProvider;
      _sharingStatusDetectionService = sharingStatusDetectionService;

      _serverConnectionStatusProvider.Authenticated += OnAuthenticated;
      _serverConnectionStatusProvider.CurrentTraderAccountChanged += OnCurrentTraderAccountChanged;
      Update();
    }

    public string AccountName => MementoForCurrentUser.AccountName;

    public long? Login => MementoForCurrentUser.Login;

    public string DepositAssetClassName => MementoForCurrentUser.DepositAssetClassName;

    public EnvironmentType? EnvironmentType => MementoForCurrentUser.EnvironmentType;

    /// <summary>
    /// A memento that never stored this flag reads as not swap-free rather than unknown.
    /// </summary>
    public bool IsSwapFree => MementoForCurrentUser.IsSwapFree ?? false;

    public AccountType? AccountType => MementoForCurrentUser.AccountType;

    public bool? IsLimittedRisk => MementoForCurrentUser.IsLimittedRisk;

    public AccountSharingStatus? SharingStatus => MementoForCurrentUser.SharingStatus;

    public string BrokerName => MementoForCurrentUser.BrokerName;

    public string BrokerTitle => MementoForCurrentUser.BrokerTitle;

    public string PlantId => MementoForCurrentUser.PlantId;

    public string Environment => MementoForCurrentUser.Environment;

    public event Action Updated;
    public event Action LoginChanged;

    private void OnCurrentTraderAccountChanged()
    {
      Update();
    }

    private void OnAuthenticated(AuthenticatedArgs obj)
    {
      Update();
    }

    private void Update()
    {
      var currentTraderAccount = _serverConnectionStatusProvider.CurrentTraderAccount;

      // With no current trader account the memento keeps its previous values and no event fires,
      // so the properties go on showing the last account seen.
      if (currentTraderAccount == null)
      {
        return;
      }

      // Compared before overwriting so LoginChanged fires only on a real change: a stored null
      // against login 12345 fires it once, and a second Update with the same account does not.
      if (MementoForCurrentUser.Login != currentTraderAccount.TraderLogin)
      {
        MementoForCurrentUser.Login = currentTraderAccount.TraderLogin;
        LoginChanged?.Invoke();
      }

      MementoForCurrentUser.AccountName = currentTraderAccount.AccountName;
      MementoForCurrentUser.DepositAssetClassName = currentTraderAccount.DepositCurrency;
      MementoForCurrentUser.IsSwapFree = currentTraderAccount.IsSwapFree;
      // IsLive maps to Real and anything else to Demo; the enum is qualified with its namespace
      // because this class has a property of the same name.
      MementoForCurrentUser.EnvironmentType = currentTraderAccount.IsLive ? Domain.Account.EnvironmentType.Real : Domain.Account.EnvironmentType.Demo;
      MementoForCurrentUser.IsLimittedRisk = currentTraderAccount.IsLimitedRisk;
      MementoForCurrentUser.AccountType = currentTraderAccount.AccountType;
      MementoForCurrentUser.SharingStatus = _sharingStatusDetectionService.GetStatus(currentTraderAccount);
      MementoForCurrentUser.BrokerName = currentTraderAccount.BrokerName;
      MementoForCurrentUser.BrokerTitle = currentTraderAccount.BrokerTitle;
      MementoForCurrentUser.PlantId = currentTraderAccount.PlantId;
      MementoForCurrentUser.Environment = currentTraderAccount.Environment;
      Updated.Raise();
    }

    protected override void OnMementoForCurrentUserChanged()
    {
      // The trading account may be authenticated before the CId user logs in: it is written to this
      // user's memento too, which else keeps the account of an earlier session.
      Update();
      // Both events are raised even when Update returned early, because the properties now read
      // from a different memento and listeners must read them again.
      LoginChanged.Raise();
      Updated.Raise();
    }

    public override void Dispose()
    {
      _serverConnectionStatusProvider.Authenticated -= OnAuthenticated;
      _serverConnectionStatusProvider.CurrentTraderAccountChanged -= OnCurrentTraderAccountChanged;
      base.Dispose();
    }
  }
}
