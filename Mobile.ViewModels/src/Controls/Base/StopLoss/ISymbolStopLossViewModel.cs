/*
 * Stop-loss view model for one symbol. It combines the per-symbol protection surface, the enable
 * flag and pips value, and the quick-trade stop-loss contract. On top of these it adds a settable
 * guaranteed stop-loss flag and the guaranteed stop-loss state, exposed as a thread-safe value
 * source view model. IDisposable is reached both directly and through its base interfaces.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.ValueSources.Threading;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    public interface ISymbolStopLossViewModel : ISymbolProtectionViewModel, IProtectionViewModel, Mobile.ViewModels.Settings.QuickTrade.IStopLossViewModel, IDisposable
    {
        bool IsGuaranteedStopLoss { get; set; }
        IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }
    }
}
