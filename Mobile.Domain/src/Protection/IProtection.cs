/*
 * A stop loss or take profit bound to an order or a position. It gives the side, size, entry
 * price, current protection price and display title, and whether it can be removed; Updated tells
 * listeners that the owner changed.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using System;

namespace Mobile.Domain.Protection
{
    public interface IProtection
    {
        event Action Updated;
        void RemoveProtection();
        ISymbol Symbol { get; }
        TradeSide TradeSide { get; }
        Size Size { get; }
        decimal EntryPrice { get; }
        string Title { get; }
        decimal? ProtectionPrice { get; }
        ProtectionType ProtectionType { get; }
        bool IsRemovable { get; }
    }
}
