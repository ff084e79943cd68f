/*
 * Distinct type for the period separators option, resolved through its own factory.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartPeriodSeparatorsOptionViewModel : IChartBooleanOptionViewModel
    {
    }
}
