/*
 * A stop loss being edited: enable flag, pips, trailing, guaranteed and trigger method, each with
 * its own change event. It converts between pips and price for a given trade side, digits info and
 * entry price, and builds the RelativeStopLoss that is sent.
 */
using System;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;

namespace Mobile.Domain.Context
{
    public interface IStopLossContext : IProtectionContext
    {
        event Action IsEnabledChanged;
        event Action PipsValueChanged;
        event Action IsTrailingChanged;
        event Action IsGuaranteedChanged;
        event Action TriggerMethodChanged;
        bool IsEnabled { get; set; }
        decimal? PipsValue { get; set; }
        bool IsTrailing { get; set; }
        bool IsGuaranteed { get; set; }
        OrderTriggerMethod TriggerMethod { get; set; }
        decimal? GetPrice(TradeSide tradeSide, DigitsInfo digitsInfo, decimal? entryPrice);
        void SetPips(decimal? price, TradeSide tradeSide, DigitsInfo digitsInfo, decimal? entryPrice);
        /// <summary>
        /// StopLossContext returns null when the stop loss is disabled or has no pips.
        /// </summary>
        RelativeStopLoss CreateProtection();
    }
}
