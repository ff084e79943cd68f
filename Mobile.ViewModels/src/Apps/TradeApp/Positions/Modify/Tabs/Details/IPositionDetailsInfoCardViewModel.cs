/*
 * Declares the info card in position details, with every value a preformatted string: side,
 * status, timestamps, quantity, symbol, entry price and position id. It also has titles for the
 * symbol and quantity rows, and change notification lets bindings refresh them.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Instrumentation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    public interface IPositionDetailsInfoCardViewModel : INotifyPropertyChanged, IDisposable
    {
        string TradeSide { get; }
        string Status { get; }
        string LastUpdateDateTime { get; }
        string Quantity { get; }
        string SymbolName { get; }
        string OpenDateTime { get; }
        string EntryPrice { get; }
        string PositionIdString { get; }
        string SymbolTitle { get; }
        string QuantityTitle { get; }
    }
}
