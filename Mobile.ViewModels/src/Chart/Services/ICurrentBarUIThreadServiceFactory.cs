/*
 * Create takes no arguments, so the chart context reaches the service later through Initialize.
 */
namespace Mobile.ViewModels.Chart.Services
{
    public interface ICurrentBarUIThreadServiceFactory
    {
        ICurrentBarUIThreadService Create();
    }
}
