/*
 * Divides a canvas width by the total units of a bar chart in which every bar takes 10 units and
 * every gap between neighbouring bars takes 5.
 */
using Core.Container.Attributes;

#nullable enable
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    [Export(InstanceKind.PerResolve, new[] { typeof(IClosingDealChartBarWidthCalculator) })]
    public class ClosingDealChartBarWidthCalculator : IClosingDealChartBarWidthCalculator
    {
        public float Calculate(float canvasWidth, int trendBarsCount)
        {
            int barUnits = checked(trendBarsCount * 10);
            int gapUnits = checked((trendBarsCount - 1) * 5);
            // For 3 bars: 30 + 10 = 40 units.
            return canvasWidth / (float)checked(barUnits + gapUnits);
        }
    }
}
