/*
 * A single parameterless call that conditionally updates the app's startup time.
 */
namespace Mobile.ViewModels.Services.Analytic
{
    public interface IAppStartupTimeUtcHandler
    {
        void UpdateStartupUtcTimeIfNeeded();
    }
}
