/*
 * Fetches available-funds information for a trader login and plant by sending a protobuf request
 * over the CId communicator. It translates the response into the domain AvailableFundsInfo. The
 * request is sent only after ReadyAsync completes. A failed result is logged at info level and
 * returns null instead of throwing, so callers must handle null.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Translators;
using Mobile.ViewModels.Services.Copy;

namespace Mobile.Infrastructure.Services
{
    [Export(typeof(IAvailableFundsService))]
    public class AvailableFundsService : IAvailableFundsService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AvailableFundsService));
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICopyAvailableFundsTranslator _copyAvailableFundsTranslator;

        public AvailableFundsService(ICIdCommunicator cIdCommunicator,
            ICopyAvailableFundsTranslator copyAvailableFundsTranslator)
        {
            _cIdCommunicator = cIdCommunicator;
            _copyAvailableFundsTranslator = copyAvailableFundsTranslator;
        }

        public async Task<AvailableFundsInfo> GetAvailableFundsAsync(long traderLogin, string plantId, bool returnUnrealizedFeesForSubAccount,
                                                                     IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoJMAvailableFundsReq
            {
                TraderLogin = traderLogin,
                PlantId = plantId,
                ReturnUnrealizedFeesForSubaccount = returnUnrealizedFeesForSubAccount
            };

            // Waits for the connection to be ready, using the same cancellation token that the
            // request uses.
            await _cIdCommunicator.ReadyAsync(cancellationToken);

            var result = await _cIdCommunicator.SendRequestAsTask<ProtoJMAvailableFundsRes>(request, cancellationToken);

            if (!result.Succeed)
            {
                _logger.Info($"{result.Error}");
                return null;
            }
            // This is reached only on success. The translator maps the raw response message to the
            // domain type.
            return _copyAvailableFundsTranslator.ToDomain(result.Response);
        }
    }
}
