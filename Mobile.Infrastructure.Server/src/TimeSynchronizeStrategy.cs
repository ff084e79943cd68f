/*
 * Requests the server time over the server communicator and republishes each reply as a DateTime
 * through ServerTimeReceived. The constructor registers the reply callback and Dispose unregisters
 * it, so each context-bound instance listens for ProtoServerTimeRes for its whole lifetime. The
 * request is sent without a subscription.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Time;

namespace Mobile.Infrastructure.Server;

[Export(typeof(ITimeSynchronizeStrategy), InstanceKind.ContextBound)]
public class TimeSynchronizeStrategy : ReadyStatusWrapper, ITimeSynchronizeStrategy
{
  public event Action<DateTime> ServerTimeReceived;

  private readonly IServerCommunicator _serverCommunicator;

  public TimeSynchronizeStrategy(IServerCommunicator serverCommunicator) : base(serverCommunicator)
  {
    _serverCommunicator = serverCommunicator;
    _serverCommunicator.RegisterCallback<ProtoServerTimeRes>(OnServerDateTimeResponse);
  }

  public void SendRequestServerTime()
  {
    _serverCommunicator.SendRequestWithoutSubscription(new ProtoServerTimeReq());
  }

  private void OnServerDateTimeResponse(ProtoServerTimeRes protoServerTimeRes, string cmdId)
  {
    // TimeInMillis holds Unix time in milliseconds and is converted to a DateTime before the event
    // is raised.
    ServerTimeReceived.Raise(UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoServerTimeRes.TimeInMillis));
  }

  public override void Dispose()
  {
    // The reply callback is removed first, and only then is the base wrapper disposed.
    _serverCommunicator.UnregisterCallback<ProtoServerTimeRes>(OnServerDateTimeResponse);
    base.Dispose();
  }
}
