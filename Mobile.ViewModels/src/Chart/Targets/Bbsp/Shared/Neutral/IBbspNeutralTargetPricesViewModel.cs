/*
 * Three resist and three support prices as strings; unlike the LongShort prices it does not
 * declare INotifyPropertyChanged.
 */
using System;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral
{
   public interface IBbspNeutralTargetPricesViewModel : IDisposable
   {
      string ResistPrice { get; }
      string Resist2Price { get; }
      string Resist3Price { get; }

      string SupportPrice { get; }
      string Support2Price { get; }
      string Support3Price { get; }
   }
}
