/*
 * Writable counterpart of the provider: the new property hides the inherited getter and adds a
 * setter, so code holding this interface can turn full logging on or off.
 */
namespace Core.Tools.Application.Configuration
{
    public interface IVerboseLoggingService : IVerboseLoggingProvider
    {
        new bool IsFullLogEnabled { get; set; }
    }
}
