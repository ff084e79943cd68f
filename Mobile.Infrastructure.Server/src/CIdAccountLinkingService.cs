/*
 * Sends one account list request through the CId communicator, whose readiness the base class
 * passes on. The reply becomes either an array of domain accounts or an error result.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Linking;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server
{
    /// <summary>
    /// Asks the CId server for the trading accounts linked to the signed-in user; ready while the
    /// CId connection is.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICIdAccountLinkingService))]
    public sealed class CIdAccountLinkingService : ReadyStatusWrapper, ICIdAccountLinkingService
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICIdTraderAccountTranslator _traderAccountTranslator;

        public CIdAccountLinkingService(ICIdCommunicator cIdCommunicator, ICIdTraderAccountTranslator traderAccountTranslator)
            : base(cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
            _traderAccountTranslator = traderAccountTranslator;
        }

        public async Task<CIdGetLinkedAccountsResult> GetListAsync(bool returnSubAccounts, IPublicCancellationToken publicCancellationToken)
        {
            var request = new ProtoCHPellaroTraderAccountListReq { ReturnSubAccounts = returnSubAccounts };
            var result = await _cIdCommunicator.SendRequestAsTask<ProtoCHPellaroTraderAccountListRes>(request, publicCancellationToken);

            // A failed call and a successful call without a response are both reported as an
            // error.
            if (!result.Succeed || result.Response == null)
            {
                // When the failure carries no error, an error with an empty message is built, so
                // this path always yields an error result and never a null error.
                return new CIdGetLinkedAccountsResult(result.Error ?? new Domain.Connection.Error(string.Empty));
            }

            // Each server account is translated one by one, and the sequence is made into an array
            // before it is returned.
            return new CIdGetLinkedAccountsResult(result.Response.PellaroTraderAccount
                .Select(_traderAccountTranslator.ToDomain)
                .ToArray());
        }
    }
}
