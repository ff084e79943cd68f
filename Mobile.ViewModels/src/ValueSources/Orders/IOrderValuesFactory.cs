using System;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Orders
{
    public interface IOrderValuesFactory
    {
        /// <summary>
        /// Distance in pips between the current price of the given side and the price.
        /// </summary>
        IValueSourcePerDependency<decimal?> CreateCurrentDistanceValue(ISymbol symbol, TradeSide tradeSide, decimal price, OrderTriggerMethod? triggerMethod = null);

        /// <summary>
        /// Time left until the expiry, as text.
        /// </summary>
        IValueSourcePerDependency<string> CreateDurationValue(DateTime expiryDateTime);
    }
}
