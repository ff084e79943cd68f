/*
 * Follows the current trader account and, once an update leaves it with no access rights,
 * disconnects from both the server and CId with InvalidTradingProfile. SetCurrentAccount moves the
 * Updated subscription to each new account, and the constructor calls it once to attach to an
 * account that already exists.
 */
using Core.Container.Attributes;
using Mobile.Domain.Connection;
using Mobile.Domain.CId.Account;
using Mobile.Domain.User;

namespace Mobile.ViewModels.Services
{
  [Export(typeof(IOnTradingAccountDisableDisconnectionService))]
  public class OnTradingAccountDisableDisconnectionService : IOnTradingAccountDisableDisconnectionService
  {
    private readonly IConnectionManager _connectionManager;
    private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
    private ICIdTraderAccount _currentAccount;

    public OnTradingAccountDisableDisconnectionService(IConnectionManager connectionManager,
      ICurrentTraderAccountProvider currentTraderAccountProvider)
    {
      _connectionManager = connectionManager;
      _currentTraderAccountProvider = currentTraderAccountProvider;

      _currentTraderAccountProvider.CurrentTraderAccountChanged += SetCurrentAccount;
      SetCurrentAccount();
    }

    private void SetCurrentAccount()
    {
      var currentAccount = _currentTraderAccountProvider.CurrentTraderAccount;
      // A null account keeps the old subscription in place, and the same instance is not
      // subscribed twice.
      if (currentAccount == null || currentAccount == _currentAccount)
        return;

      if (_currentAccount != null)
        _currentAccount.Updated -= OnCurrentAccountUpdated;

      _currentAccount = currentAccount;
      _currentAccount.Updated += OnCurrentAccountUpdated;
    }

    private void OnCurrentAccountUpdated()
    {
      if (_currentAccount == null)
        return;

      if (_currentAccount.AccountAccessRights != AccountAccessRights.None)
        return;

      // Unsubscribed and cleared before disconnecting, so further updates from this account cannot
      // repeat the disconnect; a later account change attaches again.
      _currentAccount.Updated -= OnCurrentAccountUpdated;
      _currentAccount = null;
      _connectionManager.DisconnectFromServer(DisconnectReason.InvalidTradingProfile);
      _connectionManager.DisconnectFromCId(DisconnectReason.InvalidTradingProfile);
    }

    public void Dispose()
    {
      _currentTraderAccountProvider.CurrentTraderAccountChanged -= SetCurrentAccount;
      if (_currentAccount != null)
        _currentAccount.Updated -= OnCurrentAccountUpdated;
    }
  }
}
