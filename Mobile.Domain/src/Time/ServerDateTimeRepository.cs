using System;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Time
{
    /// <summary>
    /// Asks the server for its time whenever the synchronization becomes ready and keeps the offset of the
    /// server clock from the local UTC clock, so Now follows the server clock between answers.
    /// </summary>
    public sealed class ServerDateTimeRepository : ReadyStatusProviderBase, IServerDateTimeRepository, IDisposable
    {
        private readonly ITimeSynchronizeStrategy _timeSynchronizeStrategy;
        private TimeSpan? _offset;

        public ServerDateTimeRepository(ITimeSynchronizeStrategy timeSynchronizeStrategy)
        {
            _timeSynchronizeStrategy = timeSynchronizeStrategy;
            _timeSynchronizeStrategy.ServerTimeReceived += OnServerTimeReceived;
            _timeSynchronizeStrategy.Ready += OnTimeSynchronizeStrategyReady;
            if (_timeSynchronizeStrategy.IsReady)
                _timeSynchronizeStrategy.SendRequestServerTime();
        }

        public DateTime? Now => _offset == null ? (DateTime?) null : DateTime.UtcNow + _offset.Value;

        private void OnTimeSynchronizeStrategyReady()
        {
            _timeSynchronizeStrategy.SendRequestServerTime();
        }

        private void OnServerTimeReceived(DateTime serverUtcTime)
        {
            _offset = serverUtcTime - DateTime.UtcNow;
            IsReady = true;
        }

        public void Dispose()
        {
            _timeSynchronizeStrategy.ServerTimeReceived -= OnServerTimeReceived;
            _timeSynchronizeStrategy.Ready -= OnTimeSynchronizeStrategyReady;
        }
    }
}
