/*
 * Carries the two indicator data-series arrays, main-thread and UI-thread, into the
 * synchronization service constructor. The arrays are stored as given, so the holder and the
 * caller share the same array instances.
 */
using Mobile.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators.DataSeries
{
  public class IndicatorDataSeriesSynchronizationServiceParameters
  {
    public IndicatorDataSeriesSynchronizationServiceParameters(IndicatorDataSeries[] mainThreadDataSeriesCollection,
      IndicatorDataSeries[] uiThreadDataSeriesCollection)
    {
      MainThreadDataSeriesCollection = mainThreadDataSeriesCollection;
      UIThreadDataSeriesCollection = uiThreadDataSeriesCollection;
    }

    public IndicatorDataSeries[] MainThreadDataSeriesCollection { get; }

    public IndicatorDataSeries[] UIThreadDataSeriesCollection { get; }
  }
}
