/*
 * Neutral sheet content with a header, a prices view model and the shared settings view model;
 * unlike LongShort content it has no trade view model.
 */
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral
{
   public interface IBbspNeutralTargetChartSheetContentViewModel : IBbspTargetChartSheetContentViewModel
   {
      IBbspNeutralTargetSheetHeaderViewModel HeaderViewModel { get; }
      IBbspNeutralTargetPricesViewModel PricesViewModel { get; }
      IBbspTargetChartSheetSettingsViewModel SettingsViewModel { get; }
   }
}
