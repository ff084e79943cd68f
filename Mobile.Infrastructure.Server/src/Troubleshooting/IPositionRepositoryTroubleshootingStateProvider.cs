using Mobile.Domain.Application;

namespace Mobile.Infrastructure.Server.Troubleshooting
{
    /// <summary>
    /// Adds no members to ITroubleshootingServiceStateProvider; only its distinct type sets it
    /// apart.
    /// </summary>
    public interface IPositionRepositoryTroubleshootingStateProvider : ITroubleshootingServiceStateProvider
    {
    }
}
