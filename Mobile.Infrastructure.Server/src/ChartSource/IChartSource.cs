/*
 * Contract for a chart data source bound to one symbol and frame period. Consumers create and
 * revoke tokens, trigger the initial load and further history loads, and observe loading, history,
 * live-update and error events. TokensRevoked passes the source itself, and the source is
 * disposable.
 */
using Mobile.Domain.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Chart.ChartSource;
using System;

namespace Mobile.Infrastructure.Server.ChartSource
{
    public interface IChartSource : IDisposable
    {
        bool HasActiveTokens { get; }
        string SymbolName { get; }
        ChartFramePeriod FramePeriod { get; }
        void Initialize();
        IChartSourceToken CreateToken();
        void RevokeToken(IChartSourceToken token);
        event Action<IChartSource> TokensRevoked;
        int Count { get; }
        bool IsInitialLoaded { get; }
        bool IsLoading { get;  }
        bool HasMoreHistory { get; }
        void LoadHistoryAsync();
        event Action InitialLoaded;
        event Action<int> HistoryLoaded;
        event Action<int, bool> LiveDataUpdated; 
        ChartSourceErrorType? Error { get; }
        event Action ErrorHandled;
        event Action IsLoadingChanged;
        void InvokeCommand(IChartSourceCommand command);
    }
}
