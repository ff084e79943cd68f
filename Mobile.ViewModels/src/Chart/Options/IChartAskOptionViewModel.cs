/*
 * Distinct type for the ask option so that its own factory resolves it.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartAskOptionViewModel : IChartBooleanOptionViewModel
    {
    }
}
