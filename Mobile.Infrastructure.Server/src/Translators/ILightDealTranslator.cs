/*
 * Contract for asynchronously turning a whole batch of light closing deal messages into closing
 * light deals, with the batch's outcome carried in one Result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface ILightDealTranslator
    {
        Task<Result<IReadOnlyCollection<IClosingLightDeal>>> TranslateAsync(IReadOnlyCollection<ProtoLightClosingDeal> protoDeals, IPublicCancellationToken cancellationToken);
    }
}
