/*
 * Distinct type for the tick volume option, resolved through its own factory.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartTickVolumeOptionViewModel : IChartBooleanOptionViewModel
    {
    }
}
