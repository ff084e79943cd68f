/*
 * Builds indicator data-series synchronization services from a pair of main-thread and UI-thread
 * series arrays. It wraps the arrays in a parameters object and passes on the single-series
 * factory it was given, which every created service shares.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators.DataSeries
{
  [Export(InstanceKind.Singleton, "Chart", typeof(IIndicatorDataSeriesSynchronizationServiceFactory))]
  public class IndicatorDataSeriesSynchronizationServiceFactory : IIndicatorDataSeriesSynchronizationServiceFactory
  {
    private readonly ISingleDataSeriesSynchronizationServiceFactory _singleDataSeriesSynchronizationServiceFactory;

    public IndicatorDataSeriesSynchronizationServiceFactory(
      ISingleDataSeriesSynchronizationServiceFactory singleDataSeriesSynchronizationServiceFactory)
    {
      _singleDataSeriesSynchronizationServiceFactory = singleDataSeriesSynchronizationServiceFactory;
    }

    public IIndicatorDataSeriesSynchronizationService Create(IndicatorDataSeries[] mainThreadDataSeries,
      IndicatorDataSeries[] uiThreadDataSeries)
    {
      // The new service's constructor asserts the main thread, so Create must be called there. The
      // caller owns the result and disposes it.
      return new IndicatorDataSeriesSynchronizationService(
        new IndicatorDataSeriesSynchronizationServiceParameters(mainThreadDataSeries, uiThreadDataSeries),
        _singleDataSeriesSynchronizationServiceFactory);
    }
  }
}
