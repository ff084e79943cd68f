/*
 * List option type for the magnet type, built by its own factory.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IMagnetTypeOptionViewModel : IChartListOptionViewModel
    {
    }
}
