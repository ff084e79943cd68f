/*
 * Distinct type for the indicator titles option, resolved through its own factory.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartIndicatorTitlesOptionViewModel : IChartBooleanOptionViewModel
    {
    }
}
