/*
 * Builds chart points in one of two ways: from a closing offset and the starting deal, or from an
 * explicit price, a DateTime, a volume and a deal. Both ways also take a trade side.
 */
using System;
using Mobile.Domain.Deals;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    public interface IClosingDealChartPointFactory
    {
        IClosingDealChartPointViewModel Create(IClosingDealOffset offset, IDeal startingDeal, TradeSide tradeSide);
        IClosingDealChartPointViewModel Create(decimal price, DateTime startingDeal, decimal volume, IDeal deal, TradeSide tradeSide);
    }
}
