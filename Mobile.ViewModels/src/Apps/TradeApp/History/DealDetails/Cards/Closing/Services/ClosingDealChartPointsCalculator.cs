/*
 * Builds the ordered chart points for a closed deal. It creates one point for each closing offset
 * and then appends a final point at the deal's execution price, execution time and closed size.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Deals;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    [Export(typeof(IClosingDealChartPointsCalculator))]
    public class ClosingDealChartPointsCalculator : IClosingDealChartPointsCalculator
    {
        readonly IClosingDealChartPointFactory _closingDealChartPointFactory;

        public ClosingDealChartPointsCalculator(IClosingDealChartPointFactory closingDealChartPointFactory)
        {
            _closingDealChartPointFactory = closingDealChartPointFactory;
        }

        public List<IClosingDealChartPointViewModel> Calculate(IDeal deal, IClosingDealOffset[] closingDealOffsets)
        {
            var points = closingDealOffsets.Select(offset =>
                  {
                      // Offset points take the inverted trade side, while the final point keeps
                      // the deal's own side.
                      var dotPointViewModel = _closingDealChartPointFactory.Create(offset, deal, deal.TradeSide.Invert());
                      return dotPointViewModel;
                  }).ToList();

            // Requires the execution price to have a value, or this line throws. This point is
            // always appended last, so an empty offsets array still yields a one-point list.
            var lastDotPointViewModel = _closingDealChartPointFactory.Create(deal.ExecutionPrice.Value!.Value, deal.ExecutionTimeUtc, deal.ClosedSize.Value, deal, deal.TradeSide);
            points.Add(lastDotPointViewModel);
            return points;
        }
    }
}
