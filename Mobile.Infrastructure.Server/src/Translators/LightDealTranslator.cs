using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Translates the closing deals of a history list through the deal each one carries; an entry
    /// without a deal, or whose deal cannot be translated, is left out.
    /// </summary>
    public sealed class LightDealTranslator : ILightDealTranslator
    {
        private readonly IClosingProtoDealToLightDealTranslator _dealTranslator;

        public LightDealTranslator(IClosingProtoDealToLightDealTranslator dealTranslator)
        {
            _dealTranslator = dealTranslator;
        }

        public async Task<Result<IReadOnlyCollection<IClosingLightDeal>>> TranslateAsync(IReadOnlyCollection<ProtoLightClosingDeal> protoDeals,
            IPublicCancellationToken cancellationToken)
        {
            var results = await Task.WhenAll(protoDeals.Where(d => d.Deal != null)
                .Select(d => _dealTranslator.TranslateAsync(d.Deal, cancellationToken)));
            IReadOnlyCollection<IClosingLightDeal> deals = results.OfType<Ok<IClosingLightDeal>>().Select(r => r.Value).ToArray();
            return new Ok<IReadOnlyCollection<IClosingLightDeal>>(deals);
        }
    }
}
