/*
 * Fits the generic chunk strategy to tick data stamped by DateTime: the base gets the stamp
 * accessor, and the one override sends the received items to the tick delta corrector.
 */
using System;
using System.Collections.Generic;
using Core.Protobuf.Server.Auxiliary;
using Core.Protobuf.Server.Common;
using Mobile.Connection.Implementation.Chunks;

namespace Mobile.Infrastructure.Server.Ticks
{
    /// <summary>
    /// Tick responses are delta-encoded, so each page is made absolute before it is stored.
    /// </summary>
    public class ChunkyStrategyForTickData : ChunkyStrategy<ProtoTickData, DateTime>
    {
        private readonly ITickDataDeltaCorrector _tickDataDeltaCorrector;

        public ChunkyStrategyForTickData(IStampAccessor<ProtoTickData, DateTime> stampAccessor, ITickDataDeltaCorrector tickDataDeltaCorrector)
            : base(stampAccessor)
        {
            _tickDataDeltaCorrector = tickDataDeltaCorrector;
        }

        protected override void CorrectDataBasedOnDelta(IList<ProtoTickData> protoItems)
        {
            // Correct returns nothing, so it must change the list's items in place for the
            // correction to take effect.
            _tickDataDeltaCorrector.Correct(protoItems);
        }
    }
}
