/*
 * Distinct type for the bid option so that its own factory resolves it.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartBidOptionViewModel : IChartBooleanOptionViewModel
    {
    }
}
