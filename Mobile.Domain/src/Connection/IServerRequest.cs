/*
 * A server request whose Complete event passes how it ended as OperationResultArgs.
 */
using Core.Protobuf.Common;
using Core.Tools.Extensions;
using System;

namespace Mobile.Domain.Connection
{
    public interface IServerRequest
    {
        event Action<OperationResultArgs> Complete;
        string ClientMessageId { get; }
    }
}
