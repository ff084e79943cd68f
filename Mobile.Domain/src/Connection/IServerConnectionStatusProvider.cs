/*
 * Describes the trading-server connection. State and the current trader account are readable at
 * any time, and events fire on authentication, on disconnection with its reason, and when the
 * trader account changes. It also reports readiness through IReadyStatusProvider.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Disposables;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Promises;
using Mobile.Domain.User;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Domain.Connection
{
    public interface IServerConnectionStatusProvider : IReadyStatusProvider
    {
        event Action<AuthenticatedArgs> Authenticated;
        event Action CurrentTraderAccountChanged;
        event Action<DisconnectReason> Disconnected;
        /// <summary>
        /// Can be null; ServerConnectionStateProvider reports a null account as having no trader
        /// account and no login.
        /// </summary>
        ICIdTraderAccount CurrentTraderAccount { get; }
        ServerConnectionState State { get; }
    }
}
