using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Mobile.Domain.Trading.Orders;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Deals
{
    /// <summary>
    /// ProtoPositionDetailsRes carries no position fields, so there is nothing to translate.
    /// </summary>
    public class PositionDetailsTranslator : IPositionDetailsTranslator
    {
        public Task<TranslatedItemResult<IPositionDetails>> ToDomain(ProtoPositionDetailsRes protoPositionDetailsRes, IPublicCancellationToken publicCancellationToken)
        {
            return Task.FromResult(TranslatedItemResult<IPositionDetails>.Failed());
        }
    }
}
