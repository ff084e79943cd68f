/*
 * Declares the view model for one aggregated position row. It exposes the underlying aggregate,
 * display values for its symbol, side, price, profit and entry time, close commands, and expand
 * and collapse over its child position view models.
 */
using System;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Aggregation;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.ValueSources.Threading;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated
{
    public interface IAggregatedPositionViewModel :
        IViewModel,
        System.IDisposable,
        IExpandableGroup<IPositionViewModel>
    {
        IAggregatedPosition AggregatedPosition { get; }

        string SymbolName { get; }
        TradeSide Side { get; }
        /// <summary>
        /// Price and EntryTime are nullable, so a binding must handle a missing value.
        /// </summary>
        decimal? Price { get; }
        string NetProfit { get; }
        ProfitSign NetProfitSign { get; }
        DateTime? EntryTime { get; }

        /// <summary>
        /// The single-tap close is an asynchronous command, but the double-tap close is a plain
        /// command.
        /// </summary>
        IAsyncMobileCommand CloseSingleTapCommand { get; }
        IMobileCommand CloseDoubleTapCommand { get; }

        IMobileCommand ToggleIsExpandedCommand { get; }

        /// <summary>
        /// Size comes from a thread-safe value source rather than a plain string like the other
        /// display values.
        /// </summary>
        IThreadSafeValueSourceViewModel<string> FormattedSize { get; }
    }
}
