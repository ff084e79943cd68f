/*
 * Reports requests sent while the communicator is not ready, logging the current stack trace first
 * so the report can be traced to its caller.
 */
using System;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Managers
{
    public static class ServerConnectionManagerExtensions
    {
        private static readonly ILogger _logger = LoggerFactory
            .GetClassLogger("ServerConnectionManagerExtensions");

        /// <summary>
        /// Requests whose exact runtime type is listed here skip the check; Contains compares types
        /// exactly, so derived types are not matched.
        /// </summary>
        private static readonly Type[] _ignoredRequestTypes = new Type[]
        {
        };

        public static void AssertIsReady(
            this ICommunicator serverConnectionManager,
            object request)
        {
            // A null request throws here, since GetType is called on it.
            var isIgnoredRequestType = _ignoredRequestTypes.Contains(request.GetType());
            if (isIgnoredRequestType)
                return;

            if (serverConnectionManager.IsReady)
                return;

            _logger.Info("Stack trace: " + Environment.StackTrace);
            _logger.DevError("ServerConnectionManager is not ready");
        }
    }
}
