/*
 * Starts initialization for a singletons collection and returns an array of the tasks it began.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons
{
    public interface IIndependentSingletonsInitializer
    {
        Task[] BeginInitializationAsync(IndependentSingletonsCollection singletonsCollection);
    }
}
