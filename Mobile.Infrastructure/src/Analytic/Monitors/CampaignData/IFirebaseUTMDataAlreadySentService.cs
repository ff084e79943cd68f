/*
 * Exposes an already-sent flag and a method that sets it.
 */
namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
    public interface IFirebaseUTMDataAlreadySentService
    {
        bool IsAlreadySent { get; }
        void MarkAsAlreadySent();
    }
}
