/*
 * Distinct type for the targets option so that its own factory resolves it.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartTargetsOptionViewModel : IChartBooleanOptionViewModel
    {
    }
}
