/*
 * Exposes a single Start call that begins syncing the timezone shift.
 */
namespace Mobile.Domain.CId.Storage
{
    public interface ICidTimezoneShiftSyncService
    {
        void Start();
    }
}
