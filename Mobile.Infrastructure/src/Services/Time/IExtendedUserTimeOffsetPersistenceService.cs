/*
 * Adds Reset to the persisted user time offset service.
 */
namespace Mobile.Infrastructure.Services.Time
{
    public interface IExtendedUserTimeOffsetPersistenceService : IUserTimeOffsetPersistenceService
    {
        void Reset();
    }
}
