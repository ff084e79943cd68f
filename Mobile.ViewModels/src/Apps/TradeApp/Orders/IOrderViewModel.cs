/*
 * Row view model for one pending order in a list. It shows symbol name, order id, side and order
 * type, distance, formatted size, open time, symbol status and selection state. Its commands cover
 * cancelling by single or double tap, tablet selection and modifying the order.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Orders;
using Mobile.ViewModels.ValueSources.Threading;
using System;
using Core.Binding.Core;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface IOrderViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
        /// <summary>
        /// Distance is a plain nullable decimal, while size, open time and status arrive through
        /// thread-safe value sources.
        /// </summary>
        decimal? Distance { get; }
        IThreadSafeValueSourceViewModel<string> FormattedSize { get; }
        IThreadSafeValueSourceViewModel<DateTime?> OpenTime { get; }

        ICancelPendingOrderSingleTapCommand CancelOrderSingleTapCommand { get; }
        ICancelPendingOrderDoubleTapCommand CancelOrderDoubleTapCommand { get; }

        string SymbolName { get; }
        TradeSideAndOrderType TradeSideAndOrderType { get; }
        long OrderId { get; }
        IMobileCommand TabletSelectCommand { get; }
        IMobileCommand ModifyPendingOrderCommand { get; }
        bool IsSelected { get; }
    }
}
