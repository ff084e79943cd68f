/*
 * Formats free-memory information as a string for logging.
 */
namespace Mobile.Infrastructure.FileManagement
{
    public interface IFreeMemoryLogger
    {
        string FormatForLog();
    }
}
