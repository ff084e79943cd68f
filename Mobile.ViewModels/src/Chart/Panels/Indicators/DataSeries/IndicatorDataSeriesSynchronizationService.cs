/*
 * Pairs each main-thread indicator data series with the UI-thread series of the same LineType, and
 * creates one single-series synchronization service for each pair. It keeps those services until
 * Dispose disposes them all. Construction and disposal must run on the main thread, as
 * ThreadAssert.IsMain checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators.DataSeries
{
  public class
    IndicatorDataSeriesSynchronizationService : IIndicatorDataSeriesSynchronizationService
  {
    private readonly List<ISingleDataSeriesSynchronizationService>
      _singleDataSeriesSynchronizationServiceCollection = new List<ISingleDataSeriesSynchronizationService>();

    public IndicatorDataSeriesSynchronizationService(
      IndicatorDataSeriesSynchronizationServiceParameters parameters,
      ISingleDataSeriesSynchronizationServiceFactory singleDataSeriesSynchronizationServiceFactory)
    {
      ThreadAssert.IsMain();

      var mainThreadDataSeriesCollection = parameters.MainThreadDataSeriesCollection;
      var uiThreadDataSeriesCollection = parameters.UIThreadDataSeriesCollection;

      foreach (var mainThreadDataSeries in mainThreadDataSeriesCollection)
      {
        // Single throws unless exactly one UI-thread series has this LineType, so a missing or
        // duplicate line type fails construction. UI-thread series with no main-thread match are
        // ignored.
        var uiThreadDataSeries =
          uiThreadDataSeriesCollection.Single(s => s.LineType == mainThreadDataSeries.LineType);

        var singleDataSeriesSynchronizationService =
          singleDataSeriesSynchronizationServiceFactory.Create(mainThreadDataSeries,
            uiThreadDataSeries);
        _singleDataSeriesSynchronizationServiceCollection.Add(singleDataSeriesSynchronizationService);
      }
    }

    public void Dispose()
    {
      ThreadAssert.IsMain();

      _singleDataSeriesSynchronizationServiceCollection.DisposeAll();
    }
  }
}
