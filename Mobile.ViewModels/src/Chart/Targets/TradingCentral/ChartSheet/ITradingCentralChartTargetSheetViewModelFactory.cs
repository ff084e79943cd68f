/*
 * Builds the TradingCentral sheet from a thread-safe chart context, a close-screen service and a
 * symbol context; unlike the Bbsp sheet factory it takes no sheet kind.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
   public interface ITradingCentralChartTargetSheetViewModelFactory
   {
      ITradingCentralChartTargetSheetViewModel Create(
         IThreadSafeChartContext threadSafeChartContext,
         ICloseScreenService closeScreenService,
         ISymbolContext symbolContext);
   }
}
