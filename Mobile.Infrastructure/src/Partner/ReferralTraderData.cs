/*
 * Immutable pair of a referral trader id and plant id, built by ThirdPartyIBParametersStorage from
 * its memento values.
 */
using Mobile.Domain.Partner;

namespace Mobile.Infrastructure.Partner
{
    public class ReferralTraderData : IReferralTraderData
    {
        public ReferralTraderData(long traderId, string plantId)
        {
            TraderId = traderId;
            PlantId = plantId;
        }

        public long TraderId { get; }
        public string PlantId { get; }
    }
}
