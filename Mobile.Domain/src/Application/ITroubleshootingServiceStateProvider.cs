/*
 * Supplies one service state for troubleshooting output.
 */
namespace Mobile.Domain.Application
{
    public interface ITroubleshootingServiceStateProvider
    {
        IServiceState GetState();
    }
}
