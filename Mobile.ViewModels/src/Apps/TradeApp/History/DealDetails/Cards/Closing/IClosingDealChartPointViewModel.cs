/*
 * One chart point: its price and time, its volume as display text, a settable trade side and a
 * price display name.
 */
using System;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    public interface IClosingDealChartPointViewModel
    {
        decimal Price { get; }
        DateTime Time { get; }
        string Volume { get; }
        TradeSide TradeSide { get; set; }
        string PriceDisplayName { get; }
    }
}
