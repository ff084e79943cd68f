/*
 * Trade panel for a target: buy and sell commands in single-tap and double-tap forms, a size view
 * model, quotes, protections and the nullable target direction. The tap mode is exposed beside the
 * commands, and the size context it trades with is marked as main-thread. Activate and Deactivate
 * switch it on and off, as they do for the sheet content that holds it.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Trade.Protections;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols.Trade.Quotes;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
   public interface ITargetTradeViewModel : IViewModel, INotifyPropertyChanged, IDisposable
   {
      ITargetProtectionsViewModel ProtectionsViewModel { get; }

      IAsyncMobileCommand BuySingleTapCommand { get; }
      IAsyncMobileCommand BuyDoubleTapCommand { get; }
      IAsyncMobileCommand SellSingleTapCommand { get; }
      IAsyncMobileCommand SellDoubleTapCommand { get; }

      ISizeViewModelWithDescription SizeViewModel { get; }

      ISymbolTradeQuotesViewModel QuotesViewModel { get; }
      bool? IsRising { get; }
      TapTradeMode TapTradeMode { get; }
      ISizeContext MainThreadSizeContext { get; }

      void Activate();
      void Deactivate();
   }
}
