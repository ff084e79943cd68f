/*
 * Describes one Bbsp level placed on a chart panel, with a tap command, pip distance text and
 * UI-thread colors. Its price is a double, while the level factories take decimal prices. It is
 * bindable and disposable.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
   public interface IBbspLevelViewModel : INotifyPropertyChanged, IDisposable
   {
      BbspLevelType LevelType { get; }
      double Price { get; }
      string Title { get; }
      IPanelContext PanelContext { get; }

      IMobileCommand TapCommand { get; }
      string FormattedPips { get; }
      IChartColorsForUIThreadViewModel ColorsViewModel { get; }
   }
}
