/*
 * Three troubleshooting providers each take a snapshot when GetState is called: the device and
 * server clocks, the CId connection state, and the connected trader account. Each wraps its
 * snapshot in an IServiceState whose Name is the state class's own name. Nothing is cached; every
 * call reads current values from the injected service, and missing data becomes a default value
 * rather than an error.
 */
using System;
using Mobile.Domain.Application;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Time;

namespace Mobile.Domain.Connection.Troubleshooting
{
    /// <summary>
    /// Troubleshooting entry with the device clock and the server clock as the app knows it.
    /// </summary>
    public class TimeInfoTroubleshootingProvider : ITroubleshootingServiceStateProvider
    {
        private readonly ITimeService _timeService;

        public TimeInfoTroubleshootingProvider(ITimeService timeService)
        {
            _timeService = timeService;
        }

        public IServiceState GetState()
        {
            // Both clocks are read in the same call so they can be compared; the nullable server
            // time is passed on as given.
            return new TimeInfoState(DateTime.UtcNow, _timeService.ServerUtcNow);
        }
    }

    public class TimeInfoState : IServiceState
    {
        public TimeInfoState(DateTime deviceUtcNow, DateTime? serverUtcNow)
        {
            DeviceUtcNow = deviceUtcNow;
            ServerUtcNow = serverUtcNow;
        }

        /// <summary>
        /// Fixed to the class name, so this entry always reports the name "TimeInfoState".
        /// </summary>
        public string Name { get; } = nameof(TimeInfoState);

        public DateTime DeviceUtcNow { get; }

        public DateTime? ServerUtcNow { get; }
    }

    /// <summary>
    /// Troubleshooting entry with the state of the CId connection.
    /// </summary>
    public class CIdConnectionStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly ICIdMainConnectionManager _connectionManager;

        public CIdConnectionStateProvider(ICIdMainConnectionManager connectionManager)
        {
            _connectionManager = connectionManager;
        }

        public IServiceState GetState()
        {
            // The status value may be null; it is then reported as CIdMainConnectionState.None and
            // not disconnected manually.
            var status = _connectionManager.Status.Value;
            return new CIdConnectionServiceState(status?.State ?? CIdMainConnectionState.None, status?.IsDisconnectedManually ?? false);
        }
    }

    public class CIdConnectionServiceState : IServiceState
    {
        public CIdConnectionServiceState(CIdMainConnectionState state, bool isDisconnectedManually)
        {
            State = state;
            IsDisconnectedManually = isDisconnectedManually;
        }

        public string Name { get; } = nameof(CIdConnectionServiceState);

        public CIdMainConnectionState State { get; }

        public bool IsDisconnectedManually { get; }
    }

    /// <summary>
    /// Troubleshooting entry telling whether a trading account is connected, and which.
    /// </summary>
    public class ServerConnectionStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly IServerConnectionStatusProvider _statusProvider;

        public ServerConnectionStateProvider(IServerConnectionStatusProvider statusProvider)
        {
            _statusProvider = statusProvider;
        }

        public IServiceState GetState()
        {
            var account = _statusProvider.CurrentTraderAccount;
            // A null account gives HasTraderAccount false and a null login; otherwise the
            // account's TraderLogin is reported.
            return new ServerConnectionServiceState(account != null, account?.TraderLogin);
        }
    }

    public class ServerConnectionServiceState : IServiceState
    {
        public ServerConnectionServiceState(bool hasTraderAccount, long? traderLogin)
        {
            HasTraderAccount = hasTraderAccount;
            TraderLogin = traderLogin;
        }

        public string Name { get; } = nameof(ServerConnectionServiceState);

        public bool HasTraderAccount { get; }

        public long? TraderLogin { get; }
    }
}
