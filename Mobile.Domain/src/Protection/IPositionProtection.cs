/*
 * Adds three things to IProtection: the position the protection belongs to, a Scroll call, and
 * price changes that report their outcome through a promise. Several IProtection members are
 * declared again here with the same signatures.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using System;

namespace Mobile.Domain.Protection
{
    public interface IPositionProtection : IProtection
    {
        event Action Updated;
        void Scroll(double? price);
        IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice);
        ProtectionType ProtectionType { get; }
        decimal? ProtectionPrice { get; }
        ISymbol Symbol { get; }
        TradeSide TradeSide { get; }
        decimal EntryPrice { get; }
        Domain.Trading.Positions.IPosition Position { get; }
    }
}
