/*
 * Level wrapper that adds a pips-with-title text and a command to show the action sheet.
 */
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral
{
   public interface ITargetLevelWrapperViewModel : ITradingCentralLevelWrapperViewModel, INotifyPropertyChanged
   {
      string PipsWithTitle { get; }
      IMobileCommand ShowActionSheetCommand { get; }
   }
}
