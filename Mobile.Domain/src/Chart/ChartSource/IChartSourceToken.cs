/*
 * Disposable handle on one symbol's chart data at one frame period, with load state, an optional
 * error and events. LoadHistoryAsync returns void, so callers follow its progress through those
 * events rather than awaiting it.
 */
using Mobile.Domain.ChartFrames;
using System;

namespace Mobile.Domain.Chart.ChartSource
{
    public interface IChartSourceToken : IDisposable
    {
        string SymbolName { get; }
        ChartFramePeriod FramePeriod { get; }
        int Count { get; }
        bool IsInitialLoaded { get; }
        bool IsLoading { get; }
        bool HasMoreHistory { get; }
        ChartSourceErrorType? Error { get; }

        void LoadHistoryAsync();

        event Action InitialLoaded;
        event Action<int> HistoryLoaded;
        event Action<int, bool> LiveDataUpdated;
        event Action ErrorHandled;
        event Action IsLoadingChanged;

        void InvokeCommand( IChartSourceCommand command );
    }
}
