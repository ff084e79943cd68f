/*
 * Asynchronous initialization entry point for startup performance notifications.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Instrumentation
{
    public interface IStartupPerformanceNotificationService
    {
        Task InitializeAsync();
    }
}
