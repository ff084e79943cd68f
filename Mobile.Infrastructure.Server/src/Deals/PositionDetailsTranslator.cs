/*
 * Turns a position-details reply into domain details. It translates the deals one after another
 * through the deal translator, keeps their order, and wraps the list in a private read-only
 * holder.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Deals;
using Mobile.Domain.Trading.Orders;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Deals
{
    /// <summary>
    /// The position's deals, each translated; fails when one of them cannot be (its symbol does not load) or
    /// the request was cancelled.
    /// </summary>
    public class PositionDetailsTranslator : IPositionDetailsTranslator
    {
        private readonly IProtoDealToDealTranslator _dealTranslator;

        public PositionDetailsTranslator(IProtoDealToDealTranslator dealTranslator)
        {
            _dealTranslator = dealTranslator;
        }

        public async Task<TranslatedItemResult<IPositionDetails>> ToDomain(ProtoPositionDetailsRes protoPositionDetailsRes, IPublicCancellationToken publicCancellationToken)
        {
            var deals = new List<IDeal>();
            // A reply with no deals succeeds with an empty list.
            foreach (var protoDeal in protoPositionDetailsRes.Deal)
            {
                // Cancellation is checked before each deal, and the first failed translation
                // discards the deals already collected.
                if (publicCancellationToken.IsCanceled || !(await _dealTranslator.TranslateAsync(protoDeal, publicCancellationToken) is Ok<IDeal> deal))
                    return TranslatedItemResult<IPositionDetails>.Failed();
                deals.Add(deal.Value);
            }

            return TranslatedItemResult<IPositionDetails>.Success(new PositionDetails(deals));
        }

        /// <summary>
        /// Plain holder: the list passed in is exposed as it is.
        /// </summary>
        private sealed class PositionDetails : IPositionDetails
        {
            public PositionDetails(IReadOnlyList<IDeal> deals)
            {
                Deals = deals;
            }

            public IReadOnlyList<IDeal> Deals { get; }
        }
    }
}
