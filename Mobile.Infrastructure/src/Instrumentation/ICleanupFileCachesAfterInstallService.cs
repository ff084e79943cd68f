/*
 * Declares a single service interface that has no members.
 */
namespace Mobile.Infrastructure.Instrumentation
{
    public interface ICleanupFileCachesAfterInstallService
    {
    }
}
