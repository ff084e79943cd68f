/*
 * Contract for asynchronously turning a server deal into a closing light deal, with success or
 * failure carried in a Result.
 */
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface IClosingProtoDealToLightDealTranslator
    {
        Task<Result<IClosingLightDeal>> TranslateAsync(ProtoDeal protoDeal, IPublicCancellationToken cancellationToken);
    }
}
