/*
 * Entry price input for orders. It offers a settable price with a default, a distance source, pip
 * size and digit info for display, a settable pending order type, and a selectable trigger method.
 * A companion service gives the default price for a symbol, and a factory builds the view model
 * from symbol, trade side and entry price contexts.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface IEntryPriceViewModel : IViewModelWithValidation, INotifyPropertyChanged, IDisposable
    {
        IThreadSafeValueSourceViewModel<decimal?> Distance { get; }
        decimal? Price { get; set; }
        IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }
        IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods { get; }
        bool HasTriggerSide { get; }
        PendingOrderType PendingOrderType { get; set; }
        decimal PipSize { get; }
        decimal? DefaultPrice { get; }
        IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }
        IMobileCommand SelectTriggerMethodCommand { get; }

        /// <summary>
        /// Both events are plain Action events with no arguments, so handlers must read Price or
        /// HasTriggerSide back themselves.
        /// </summary>
        event Action PriceChanged;
        event Action TriggerSideChanged;
    }

    public interface IEntryPriceViewModelDefaultPriceService
    {
        decimal? GetDefaultPrice(ISymbol symbolModel);
    }

    public interface IEntryPriceViewModelFactory
    {
        IEntryPriceViewModel Create(Domain.Context.ISymbolContext symbolContext, Domain.Context.IContext<Domain.Traders.TradeSide> tradeSideContext, EntryPrices.IEntryPriceContext entryPriceContext);
    }
}
