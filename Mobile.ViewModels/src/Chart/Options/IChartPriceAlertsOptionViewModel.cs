/*
 * Distinct type for the price alerts option, resolved through its own factory.
 */
namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartPriceAlertsOptionViewModel : IChartBooleanOptionViewModel
    {
    }
}
