/*
 * Declares one parameterless call that starts bootstrapper initialization.
 */
namespace Mobile.Infrastructure.Application.Startup.Main
{
    public interface IMainBootstrapperInitializationStrategy
    {
        void StartInitialization();
    }
}
