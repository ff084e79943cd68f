/*
 * Requests partner deals for the time span between two dates.
 */
using System;

namespace Mobile.Domain.Partner
{
    public interface IPartnerDealsRepository : ICustomRangeRepository<PartnerDeal>
    {
        void RequestItems(DateTime fromTime, DateTime toTime);
    }
}
