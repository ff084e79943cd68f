/*
 * Declares the phone full-screen chart contract, which is the shared base plus one command.
 */
using Core.Binding.Core;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Chart;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
  /// <summary>
  /// Phone variant, which adds its own back navigation.
  /// </summary>
  public interface IPhoneFullScreenChartViewModel : IFullScreenChartViewModelBase
  {
    /// <summary>
    /// The only member added to IFullScreenChartViewModelBase, typed as IMobileCommand like the
    /// other chart commands.
    /// </summary>
    IMobileCommand BackCommand { get; }
  }
}
