/*
 * Declares a lookup from a quote type and condition type to a condition string, with an event for
 * when its cache is cleared.
 */
using System;
using Mobile.Domain.Symbols;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface IConditionStringCalculator
    {
        event Action CacheCleared;
        string GetConditionString(QuoteType quoteType, ConditionType conditionType);
    }
}
