/*
 * Builds a sheet for a given sheet kind from a thread-safe chart context, a symbol context and a
 * close-screen service.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
   public interface IBbspTargetChartSheetViewModelFactory<out TContentViewModel>
      where TContentViewModel : IBbspTargetChartSheetContentViewModel
   {
      /// <summary>
      /// The content type is fixed by the factory's type parameter, so one factory yields sheets of
      /// a single content type.
      /// </summary>
      IBbspTargetChartSheetViewModel<TContentViewModel> Create(
         ChartSheetKind chartSheetKind,
         IThreadSafeChartContext threadSafeChartContext,
         ISymbolContext symbolContext,
         ICloseScreenService closeScreenService);
   }
}
