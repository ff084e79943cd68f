/*
 * Exposes the seven LongShort prices of a Bbsp target as strings, so no formatting is left to the
 * view; it is bindable and disposable.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort
{
   public interface IBbspLongShortTargetPricesViewModel : IViewModel, INotifyPropertyChanged, IDisposable
   {
      string EntryPrice { get; }
      string TargetPrice { get; }
      string MaxTargetPrice { get; }
      string MinTargetPrice { get; }

      string AlternativeTargetPrice { get; }
      string ConfirmationPrice { get; }
      string PivotPrice { get; }
   }
}
