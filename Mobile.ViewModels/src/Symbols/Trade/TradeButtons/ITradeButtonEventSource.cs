/*
 * Pairs a trade button click event with a method for raising it.
 */
using System;

namespace Mobile.ViewModels.Symbols.Trade.TradeButtons
{
    public interface ITradeButtonEventSource
    {
        event Action TradeButtonClicked;
        void RaiseClicked();
    }
}
