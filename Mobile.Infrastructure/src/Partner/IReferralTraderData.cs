/*
 * Identifies a referral trader by plant ID and numeric trader ID.
 */
namespace Mobile.Infrastructure.Partner
{
    public interface IReferralTraderData
    {
        string PlantId { get; }
        long TraderId { get; }
    }
}
