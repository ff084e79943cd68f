/*
 * Sends the current trading account's login to the CId communicator as a partner-status request
 * and turns the reply into a ServerResult that carries only the success flag and the error.
 * Readiness mirrors the communicator and is updated through its IsReadyChanged event.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Partner;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Partners
{
    /// <summary>
    /// Asks the CId server to make the current trading account a partner
    /// (ProtoCIDRequestPartnerStatusReq); ready while the CId communicator is ready.
    /// </summary>
    public sealed class RequestPartnerStatusService : ReadyStatusProviderBase, IRequestPartnerStatusService
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public RequestPartnerStatusService(ICIdCommunicator cIdCommunicator, ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _cIdCommunicator = cIdCommunicator;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            // The handler is attached before the current value is copied, so a readiness change
            // that happens between the two steps is still picked up.
            _cIdCommunicator.IsReadyChanged += () => IsReady = _cIdCommunicator.IsReady;
            IsReady = _cIdCommunicator.IsReady;
        }

        public IPromise<ServerResult> Request()
        {
            // The login is read when the request is sent, so the request follows whichever account
            // the repository holds at that moment.
            var request = new ProtoCIDRequestPartnerStatusReq { TraderLogin = _tradingAccountInfoRepository.TradingAccountInfo.Login };
            return _cIdCommunicator.SendRequestAsPromise(request).ConvertResult(result => new ServerResult(result.Succeed, result.Error));
        }
    }
}
