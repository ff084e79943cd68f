/*
 * Measuring service with start, stop, a started flag and elapsed milliseconds; MeasureStopped
 * carries a string and a long.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface ISymbolOverviewMeasureService
    {
        long ElapsedMilliseconds { get; }
        bool IsStarted { get; }

        void Start(string symbolName);
        void Stop();

        event Action<string, long> MeasureStopped;
    }
}
