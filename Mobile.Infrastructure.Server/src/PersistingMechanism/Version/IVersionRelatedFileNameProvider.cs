/*
 * Turns a file name without a version into one carrying a version.
 */
namespace Mobile.Infrastructure.Server.PersistingMechanism.Version
{
    public interface IVersionRelatedFileNameProvider
    {
        string WithVersion(string fileNameWithoutVersion);
    }
}
