/*
 * Market range input for order entry. It extends the base market range contract with validation
 * and a nullable spot price.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Symbols.Quotes;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface ICreateOrderMarketRangeViewModel : IMarketRangeViewModel, IViewModelWithValidation, INotifyPropertyChanged, IDisposable
    {
        Quote? SpotPrice { get; }
    }
}
