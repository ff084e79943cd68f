/*
 * Declares the sending of session data requests through a request sender the caller supplies, and
 * the clearing and updating of the CId and CServer session ids. Of the three requests, only the
 * unauthenticated one returns a task and takes a cancellation token. An event and a flag are
 * declared for that request's completion in the current CId session.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Mapping.Server.Common;
using Core.Protobuf.Server.Common;
using Core.Tools.Application.Instrumentation;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Guid;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Time;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.CId.Authentication
{
    public interface ISessionDataRequestManager
    {
        event Action UnauthSessionDataRequestCompleted;
        void ClearCidSessionId();
        void UpdateCServerSessionIdIfNeeded();
        void ClearCServerSessionId();
        Task SendUnauthCidSessionDataRequest(IRequestSender requestSender, IPublicCancellationToken cancellationToken);
        void SendAuthCidSessionDataRequest(IRequestSender requestSender);
        void SendSessionDataRequest(IRequestSender requestSender);
        bool IsUnauthRequestResponseGotForCurrentCidSession { get; }
    }
}
