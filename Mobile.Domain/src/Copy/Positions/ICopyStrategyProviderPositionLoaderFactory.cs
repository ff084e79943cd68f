/*
 * Creates a position loader keyed only by a strategy provider id. It is the counterpart of the
 * follower factory, and both return ICopyPositionLoader.
 */
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Positions;
using Mobile.Domain.Repositories.Collections;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.Positions
{
    public interface ICopyStrategyProviderPositionLoaderFactory
    {
        ICopyPositionLoader Create(long strategyProviderId);
    }
}
