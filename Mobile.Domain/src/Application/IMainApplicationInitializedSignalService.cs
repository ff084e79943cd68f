/*
 * Exposes a task tied to the main application's initialization.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.Application
{
    public interface IMainApplicationInitializedSignalService
    {
        Task Initialized { get; }
    }
}
