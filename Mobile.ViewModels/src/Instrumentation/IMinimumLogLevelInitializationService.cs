/*
 * One-call entry point that sets up the minimum log level.
 */
namespace Mobile.ViewModels.Instrumentation
{
    public interface IMinimumLogLevelInitializationService
    {
        void Initialize();
    }
}
