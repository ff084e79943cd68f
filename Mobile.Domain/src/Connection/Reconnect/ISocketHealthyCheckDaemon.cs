/*
 * Disposable interface that adds no members; implementers are released only through Dispose.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Reconnect;
using Mobile.Domain.Extensions;
using System;

namespace Mobile.Domain.Connection.Reconnect
{
    public interface ISocketHealthyCheckDaemon : IDisposable
    {
    }
}
