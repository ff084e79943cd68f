/*
 * Disposable contract with no members; UIThreadIndicatorInstance disposes it on the main thread.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels.Indicators.DataSeries
{
    public interface IIndicatorDataSeriesSynchronizationService : IDisposable
    {
    }
}
