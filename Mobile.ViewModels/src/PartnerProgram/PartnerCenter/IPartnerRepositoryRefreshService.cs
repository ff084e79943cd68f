/*
 * Requests partner data only when three conditions hold together: the server connection is ready,
 * trading account info is ready, and that account is flagged as a partner. Three events re-run the
 * same check: an account info update, the communicator becoming ready, and the account info
 * repository becoming ready. The constructor also runs the check once, for states reached before
 * it subscribed. Dispose removes all three handlers.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Repositories;
using Mobile.Domain.Connection;
using Mobile.Domain.Account;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    public interface IPartnerRepositoryRefreshService : IDisposable { }

    [Export(typeof(IPartnerRepositoryRefreshService), InstanceKind = InstanceKind.Single)]
    public class PartnerRepositoryRefreshService : IPartnerRepositoryRefreshService
    {
        private readonly IPartnerRepository _partnerRepository;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public PartnerRepositoryRefreshService(IPartnerRepository partnerRepository, 
                                               IServerCommunicator serverCommunicator,
                                               ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _partnerRepository = partnerRepository;
            _serverCommunicator = serverCommunicator;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;

            _tradingAccountInfoRepository.TradingAccountInfo.Updated += TryToRequestPartner;
            _serverCommunicator.Ready += TryToRequestPartner;
            _tradingAccountInfoRepository.Ready += TryToRequestPartner;

            // Covers the case where every condition was already true before subscribing, because
            // no event would fire for it.
            TryToRequestPartner();
        }

        private void TryToRequestPartner()
        {
            // Each event proves only one condition, so all three are rechecked together. An
            // account info update while every condition is true calls RequestPartner again.
            if (_serverCommunicator.IsReady && _tradingAccountInfoRepository.IsReady && _tradingAccountInfoRepository.TradingAccountInfo.IsPartner)
            {
                _partnerRepository.RequestPartner();
            }
        }

        public void Dispose()
        {
            _serverCommunicator.Ready -= TryToRequestPartner;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= TryToRequestPartner;
            _tradingAccountInfoRepository.Ready -= TryToRequestPartner;
        }
    }
}
