using System;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Context
{
    /// <summary>
    /// What a stop loss and a take profit being edited have in common.
    /// </summary>
    public interface IProtectionContext
    {
        event Action IsEnabledChanged;
        event Action PipsValueChanged;
        bool IsEnabled { get; set; }
        decimal? PipsValue { get; set; }
        decimal? GetPrice(TradeSide tradeSide, DigitsInfo digitsInfo, decimal? entryPrice);
        void SetPips(decimal? price, TradeSide tradeSide, DigitsInfo digitsInfo, decimal? entryPrice);
    }
}
