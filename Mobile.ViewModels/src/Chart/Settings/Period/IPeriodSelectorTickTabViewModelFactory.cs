/*
 * Factory contract that builds a period selector tick tab view model from a close-screen service,
 * a frame period context and a chart JSON context.
 */
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.Settings.Period
{
   public interface IPeriodSelectorTickTabViewModelFactory
   {
      IPeriodSelectorTickTabViewModel Create(
         ICloseScreenService closeScreenService,
         IChartFramePeriodContext chartFramePeriodContext,
         IChartJsonContext chartJsonContext);
   }
}
