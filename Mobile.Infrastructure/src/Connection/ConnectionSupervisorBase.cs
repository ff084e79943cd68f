/*
 * Keeps a connection switched on or off to match an allowance service. The constructor subscribes
 * to AllowanceChanged and then applies the current allowance once, so the switch is set right away
 * rather than only on the next change. Each update logs the name and allowance, then calls TurnOn
 * when allowed, or TurnOff with DisconnectReason.AllowanceChanged otherwise.
 */
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Connection.Trade;
using Mobile.Infrastructure.Server.Connections;
using Core.Tools.Application.Instrumentation.Log;
using System;

namespace Mobile.Infrastructure.Connection
{
    public abstract class ConnectionSupervisorBase : IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConnectionSupervisorBase));

        private readonly IConnectionAllowanceService _connectionAllowanceService;
        /// <summary>
        /// Used only to label the log line in UpdateConnection.
        /// </summary>
        private readonly string _connectionName;
        private readonly IConnectionTumblerSwitch _connectionTumblerSwitch;

        protected ConnectionSupervisorBase(string connectionName, IConnectionTumblerSwitch connectionTumblerSwitch,
            IConnectionAllowanceService connectionAllowanceService)
        {
            _connectionName = connectionName;
            _connectionTumblerSwitch = connectionTumblerSwitch;
            _connectionAllowanceService = connectionAllowanceService;

            _connectionAllowanceService.AllowanceChanged += UpdateConnection;
            UpdateConnection();
        }

        private void UpdateConnection()
        {
            _logger.Info($"Update {_connectionName}, IsConnectionAllowed = {_connectionAllowanceService.IsConnectionAllowed}");

            if (_connectionAllowanceService.IsConnectionAllowed)
            {
                ResumeConnectionIfNeeded();
                return;
            }

            ExecuteDisconnect();
        }

        private void ResumeConnectionIfNeeded()
        {
            // Called on every allowed update, including repeated AllowanceChanged events while
            // already allowed.
            _connectionTumblerSwitch.TurnOn();
        }

        private void ExecuteDisconnect()
        {
            _connectionTumblerSwitch.TurnOff(DisconnectReason.AllowanceChanged);
        }

        public void Dispose()
        {
            // Only the allowance subscription is released; the switch and the allowance service
            // are not disposed here.
            _connectionAllowanceService.AllowanceChanged -= UpdateConnection;
        }
    }
}
