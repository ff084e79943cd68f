/*
 * Editable view over a position context: direction, size, stop loss and take profit are settable,
 * while net profit and the entry and estimated close prices are read-only. Settable main and
 * protection error flags sit beside a read-only HasErrors and its change event. GetPosition may
 * return null.
 */
using System;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IPositionContextViewModel : IViewModel, IDisposable
    {
        IPositionForDeepLink? GetPosition();
        decimal? NetProfit { get; }
        Quote EntryPrice { get; }
        Quote? EstimatedClosePrice { get; }
        TradeSide Direction { get; set; }
        Size Size { get; set; }
        bool MainHasErrors { get; set; }
        bool HasErrors { get; }
        decimal? StopLoss { get; set; }
        decimal? TakeProfit { get; set; }
        bool IsProtectionHasErrors { get; set; }
        event Action? HasErrorsChanged;
    }
}
