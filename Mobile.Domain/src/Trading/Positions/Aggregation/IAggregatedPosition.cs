/*
 * Read-only view of a position built from the positions in SourcePositions, with one symbol, one
 * side, a size, and a nullable entry price, close price and net profit. Updated and Recalculated
 * carry no arguments, so a listener re-reads the properties it needs after either one fires.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Events.Simple;
using Mobile.Domain.Diagnostics;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Trading.Positions.Aggregation
{
    public interface IAggregatedPosition
    {
        event Action Updated;
        event Action Recalculated;
        ISymbol Symbol { get; }
        TradeSide TradeSide { get; }
        Size Size { get; }
        decimal? EntryPrice { get; }
        IRepositoryItems<IPosition> SourcePositions { get; }
        DateTime OpenTime { get; }
        decimal? EstimatedClosePrice { get; }
        decimal? NetProfit { get; }
        ProfitSign NetProfitSign { get; }
    }
}
