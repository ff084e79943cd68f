/*
 * Row contract for one open position. Formatted size, entry time and symbol status arrive through
 * thread-safe value source wrappers, while net profit, side, symbol name and price are plain
 * values. Closing on single tap and on double tap are async commands; details and selection are
 * ordinary commands, and IsSelected exposes the selection. Instances must be disposed.
 */
using System;
using Core.Binding.Core;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IPositionViewModel : IViewModel, IDisposable
    {
        IThreadSafeValueSourceViewModel<string> FormattedSize { get; }
        ProfitSign NetProfitSign { get; }
        TradeSide Side { get; }
        string NetProfit { get; }
        string SymbolName { get; }
        IThreadSafeValueSourceViewModel<DateTime?> EntryTime { get; }
        IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
        decimal Price { get; }
        IPosition Position { get; }
        IAsyncMobileCommand CloseSingleTapCommand { get; }
        IAsyncMobileCommand CloseDoubleTapCommand { get; }
        IMobileCommand ShowPositionDetailsCommand { get; }
        IMobileCommand SelectCommand { get; }
        bool IsSelected { get; }
    }
}
