/*
 * Distinct type for the orders option so that its own factory resolves it.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOrdersOptionViewModel : IChartBooleanOptionViewModel
    {
    }
}
