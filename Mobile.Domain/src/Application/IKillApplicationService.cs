/*
 * Contract for terminating the running application.
 */
namespace Mobile.Domain.Application
{
    public interface IKillApplicationService
    {
        void KillApplication();
    }
}
