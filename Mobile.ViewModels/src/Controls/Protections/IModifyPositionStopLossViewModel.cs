/*
 * Extends the position protection contract with the stop-loss parts: a guaranteed flag that
 * callers can toggle, and a thread-safe view of the guaranteed stop-loss state. The same object
 * also serves as the quick-trade stop-loss view model.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.ValueSources;
using Mobile.Indicators.Trade;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.ValueSources.Threading;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionStopLossViewModel : IModifyPositionProtectionViewModel, System.ComponentModel.INotifyPropertyChanged, Mobile.ViewModels.Settings.QuickTrade.IStopLossViewModel
    {
        bool IsGuaranteedStopLoss { get; set; }
        /// <summary>
        /// Exposes a GuaranteedStopLossState (None, Disabled or FullAccess) through a thread-safe
        /// wrapper for binding.
        /// </summary>
        IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }
    }
}
