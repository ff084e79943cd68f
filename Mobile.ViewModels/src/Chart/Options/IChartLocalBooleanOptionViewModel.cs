/*
 * Type for device-wide options built from a ChartOption instead of chart JSON.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartLocalBooleanOptionViewModel : IChartBooleanOptionViewModel
    {
    }
}
