/*
 * History row for one closing light deal. It holds the symbol name, thread-safe sources for
 * status, size and times, the side, net P&L, the deal id, the underlying deal and a command to
 * show its details.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.Domain.Deals;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IDealViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        string SymbolName { get; }
        IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
        IThreadSafeValueSourceViewModel<string> FormattedSize { get; }
        TradeSide Side { get; }
        /// <summary>
        /// NetPL is a raw decimal, while size and times come as thread-safe string sources.
        /// </summary>
        decimal NetPL { get; }
        IThreadSafeValueSourceViewModel<string> OpeningTime { get; }
        IThreadSafeValueSourceViewModel<string> ClosingTime { get; }
        long DealId { get; }
        IClosingLightDeal ClosingLightDeal { get; }

        IMobileCommand ShowDealDetailsCommand { get; }
    }
}
