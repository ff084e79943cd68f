/*
 * Common surface for a per-symbol protection view model. It exposes the symbol it works on, a
 * thread-safe value source view model holding the balance percent as a string, and the gross
 * profit as text. It also carries validation through IViewModelWithValidation and must be
 * disposed.
 */
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.ValueSources.Threading;
using System;

namespace Mobile.ViewModels.Controls.Base
{
    public interface ISymbolProtectionViewModel : IViewModelWithValidation, IDisposable
    {
        ISymbol Symbol { get; }
        IThreadSafeValueSourceViewModel<string> BalancePercent { get; }
        string GrossProfit { get; }
    }
}
