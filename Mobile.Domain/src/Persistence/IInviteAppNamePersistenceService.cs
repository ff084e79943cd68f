/*
 * Reads and writes the stored invite app name.
 */
namespace Mobile.Domain.Persistence
{
    public interface IInviteAppNamePersistenceService
    {
        string InviteAppName { get; set; }
    }
}
