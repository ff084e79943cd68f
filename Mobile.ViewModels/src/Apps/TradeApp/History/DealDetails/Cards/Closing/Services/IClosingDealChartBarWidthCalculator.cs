/*
 * Computes a float bar width from the canvas width and the number of trend bars.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    public interface IClosingDealChartBarWidthCalculator
    {
        float Calculate(float canvasWidth, int trendBarsCount);
    }
}
