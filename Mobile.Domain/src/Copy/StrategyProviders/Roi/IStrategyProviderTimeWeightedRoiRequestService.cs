/*
 * Declares a service that loads the time-weighted ROI points of one strategy provider for a chosen
 * period. It is also a ready-status provider and is disposable, so its owner must dispose it when
 * finished. Callers must check the returned array for null before reading any points.
 */
using Core.Binding;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Roi;
using Mobile.Domain.Extensions;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Time;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.StrategyProviders.Roi
{
    public interface IStrategyProviderTimeWeightedRoiRequestService : IReadyStatusProvider, IDisposable
    {
        /// <summary>Null when canceled or when the request fails.</summary>
        Task<ITimeWeightedRoi[]> LoadRoiAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod,
            IPublicCancellationToken cancellationToken);
    }
}
