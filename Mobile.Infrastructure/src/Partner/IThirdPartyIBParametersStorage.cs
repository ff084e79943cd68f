/*
 * Stores referral trader data, which is set from a trader ID and a plant ID or cleared, and
 * exposes a Changed event.
 */
using System;

namespace Mobile.Infrastructure.Partner
{
    public interface IThirdPartyIBParametersStorage
    {
        IReferralTraderData ReferralTraderData { get; }

        event Action Changed;

        void SetParameters(long traderId, string plantId);
        void Clear();
    }
}
