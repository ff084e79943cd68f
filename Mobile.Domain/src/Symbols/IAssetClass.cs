/*
 * A read-only asset class: its id, name, sort position and whether it is traded in lots.
 */
using System;

namespace Mobile.Domain.Symbols
{
    public interface IAssetClass
    {
        long Id { get; }
        string Name { get; }
        int SortingNumber { get; }
        bool TradeInLots { get; }
    }
}
