/*
 * Persisted referral trader id and plant id, both nullable so that an unset state survives saving,
 * plus the mapper entries that read and write them by name.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Partner
{
    public class ReferralParametersMemento : IRootMemento
    {
        /// <summary>
        /// ThirdPartyIBParametersStorage rebuilds its referral data at startup only when this has a
        /// value and the plant id is non-empty.
        /// </summary>
        public long? ReferralTraderId { get; set; }
        public string? ReferralPlantId { get; set; }
    }

    public class ReferralParametersMementoMap : ClassMap<ReferralParametersMemento>
    {
        public ReferralParametersMementoMap()
        {
            Map(nameof(ReferralParametersMemento.ReferralPlantId),
                t => t.ReferralPlantId, (t, value) => t.ReferralPlantId = value);
            Map(nameof(ReferralParametersMemento.ReferralTraderId), t => t.ReferralTraderId,
                (t, value) => t.ReferralTraderId = value);
        }
    }
}
