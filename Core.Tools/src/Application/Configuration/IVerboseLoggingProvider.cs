/*
 * Read-only query for whether full logging is enabled, for consumers that only need to check it.
 */
namespace Core.Tools.Application.Configuration
{
    public interface IVerboseLoggingProvider
    {
        bool IsFullLogEnabled { get; }
    }
}
