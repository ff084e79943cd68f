/*
 * Sends a request object and returns a handle for it. The handle's Complete event reports the
 * operation result, and its ClientMessageId identifies the message, so callers subscribe to the
 * handle rather than waiting on this call.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Disposables;
using Core.Tools.Exceptions;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using System;
using System.Net.Sockets;

namespace Mobile.Domain.Connection
{
    public interface IRequestSender
    {
        IServerRequest SendRequest(object request);
    }
}
