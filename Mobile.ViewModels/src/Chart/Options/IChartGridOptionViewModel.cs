/*
 * Distinct type for the grid option so that its own factory resolves it.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartGridOptionViewModel : IChartBooleanOptionViewModel
    {
    }
}
