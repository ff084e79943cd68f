using System;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    internal static class DefaultSizeLimits
    {
        /// <summary>
        /// Keeps a size within the symbol's minimum and maximum (a maximum of 0 means none).
        /// </summary>
        public static decimal Clamp(decimal value, ISizeConstraints constraints)
        {
            var result = Math.Max(value, constraints.Min);
            return constraints.Max > 0 ? Math.Min(result, constraints.Max) : result;
        }
    }
}
