/*
 * Reacts to trader account update events that the all-brokers account repository has processed,
 * either dropping the CId connection or asking the connection manager to move off the affected
 * account. It subscribes once in the constructor and detaches in Dispose, and the handler keeps no
 * state of its own.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using JetBrains.Annotations;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories.Account;

namespace Mobile.ViewModels.Services
{
  [Export(typeof(IInvalidAccountsStateMonitor))]
  public class InvalidAccountsStateMonitor : IInvalidAccountsStateMonitor
  {
    private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;
    private readonly IConnectionManager _connectionManager;
    private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
    private readonly IAccountConfirmationRequiredCheckService _accountConfirmationRequiredCheckService;

    public InvalidAccountsStateMonitor(IConnectionManager connectionManager,
      IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository,
      ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
      IAccountConfirmationRequiredCheckService accountConfirmationRequiredCheckService)
    {
      _connectionManager = connectionManager;
      _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
      _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
      _accountConfirmationRequiredCheckService = accountConfirmationRequiredCheckService;

      _accountsFromAllBrokersRepository.TraderAccountUpdateEventProcessed += OnTraderAccountUpdateEventProcessed;
    }

    private void OnTraderAccountUpdateEventProcessed(ProtoCHTraderAccountUpdateEvent updateEvent)
    {
      // Any action other than ADD that leaves no loginable linked accounts ends the CId session
      // with InvalidTradingProfile. Otherwise a REMOVE, or an account whose OAuth broker requires
      // confirmation (that check also runs for ADD), triggers a reconnect that is given the
      // event's account id.
      if (updateEvent.Action != ProtoCHTraderAccountUpdateAction.ADD && _loginableLinkedAccountRepository.Accounts.Count == 0)
        _connectionManager.DisconnectFromCId(DisconnectReason.InvalidTradingProfile);
      else
      {
        if (updateEvent.Action == ProtoCHTraderAccountUpdateAction.REMOVE ||
            _accountConfirmationRequiredCheckService.IsAccountConfirmationRequired(updateEvent.PellaroTraderAccount.OAuthBroker))
          _connectionManager.ReconnectToAnotherAccountIfNeeded(updateEvent.PellaroTraderAccount.PellaroTraderAccountId);
      }
    }

    public void Dispose()
    {
      _accountsFromAllBrokersRepository.TraderAccountUpdateEventProcessed -= OnTraderAccountUpdateEventProcessed;
    }
  }
}
