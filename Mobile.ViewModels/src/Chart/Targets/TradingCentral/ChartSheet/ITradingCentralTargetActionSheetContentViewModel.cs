/*
 * Action sheet content for a TradingCentral target: symbol, date and term texts, commands for
 * details and settings, and a trade view model. Activate and Deactivate switch it on and off, as
 * with the Bbsp sheet content.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
   public interface
      ITradingCentralTargetActionSheetContentViewModel : IViewModel, INotifyPropertyChanged, IDisposable
   {
      string SymbolNameAndTargetPrice { get; }
      string UserDateTimeString { get; }
      string TargetTermString { get; }

      IMobileCommand ShowDetailsCommand { get; }
      IMobileCommand ShowSettingsCommand { get; }
      ITargetTradeViewModel TradeViewModel { get; }

      void Activate();
      void Deactivate();
   }
}
