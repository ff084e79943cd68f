/*
 * Distinct type for the positions option so that its own factory resolves it.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartPositionsOptionViewModel : IChartBooleanOptionViewModel
    {
    }
}
