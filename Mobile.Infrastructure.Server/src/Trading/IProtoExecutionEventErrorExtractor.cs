using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Trading
{
    public interface IProtoExecutionEventErrorExtractor
    {
        /// <summary>The error an execution event reports, or null when it reports none.</summary>
        Error Extract(ProtoExecutionEvent executionEvent);
    }
}
