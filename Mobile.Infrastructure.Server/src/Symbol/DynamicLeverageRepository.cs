/*
 * Fetches a symbol's dynamic leverage with one time-limited ProtoDynamicLeverageReq and bridges
 * the task-based send to the promise returned to the caller. The continuation runs however the
 * send task ends, and every failure becomes a null leverage. Tiers are converted once into a
 * DynamicLeverage whose list never changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// Asks the server for a symbol's leverage tiers; a symbol without tiers, or a failed request, reports no
    /// dynamic leverage.
    /// </summary>
    public class DynamicLeverageRepository : IDynamicLeverageRepository
    {
        /// <summary>
        /// The time limit passed with each leverage request.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly IServerCommunicator _serverCommunicator;

        public DynamicLeverageRepository(IServerCommunicator serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
        }

        public IPromise<DynamicLeveragePromiseResult> GetLeverageBySymbolModelAsync(ISymbol symbol)
        {
            var promise = new Promise<DynamicLeveragePromiseResult>();
            // Passes default as the cancellation argument, so this call adds no cancellation of
            // its own.
            _serverCommunicator.SendRequestAsTaskWithTimeout<ProtoDynamicLeverageRes>(
                    new ProtoDynamicLeverageReq { SymbolId = symbol.Id }, Timeout, default)
                .ContinueWith(task =>
                {
                    // task.Result is read only after IsCompletedSuccessfully, so a faulted or
                    // cancelled send does not throw here. An unsuccessful reply or a missing
                    // response also gives null tiers.
                    var tiers = task.IsCompletedSuccessfully && task.Result.Succeed ? task.Result.Response?.Tier : null;
                    // Null or empty tiers both give a null leverage. Volumes arrive in cents and
                    // go through ToMoneyFromCents, and the tier order is kept as received.
                    promise.RaiseCompleted(new DynamicLeveragePromiseResult(tiers == null || tiers.Count == 0
                        ? null
                        : new DynamicLeverage(tiers.Select(t => new DynamicLeverageTier(t.Volume.ToMoneyFromCents(), t.Leverage)).ToArray())));
                });
            return promise;
        }

        private sealed class DynamicLeverage : IDynamicLeverage
        {
            public DynamicLeverage(IEnumerable<DynamicLeverageTier> tiers)
            {
                Tiers = tiers;
            }

#pragma warning disable 67
            /// <summary>
            /// Present for the interface. The tiers never change after construction, so nothing
            /// raises it.
            /// </summary>
            public event Action Updated;
#pragma warning restore 67

            public IEnumerable<DynamicLeverageTier> Tiers { get; }
        }
    }
}
