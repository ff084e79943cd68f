/*
 * LongShort sheet content that adds a header, a settings view model and a trade view model to the
 * base Activate and Deactivate contract.
 */
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort
{
   public interface IBbspLongShortTargetChartSheetContentViewModel : IBbspTargetChartSheetContentViewModel
   {
      IBbspLongShortTargetSheetHeaderViewModel HeaderViewModel { get; }
      IBbspTargetChartSheetSettingsViewModel SettingsViewModel { get; }
      ITargetTradeViewModel TradeViewModel { get; }
   }
}
