using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Ticks
{
    /// <summary>
    /// The server sends the first tick of a response in full and each following tick as the
    /// difference of timestamp and price from the tick before it.
    /// </summary>
    [Export(InstanceKind.PerContainer, typeof(ITickDataDeltaCorrector))]
    public class TickDataDeltaCorrector : ITickDataDeltaCorrector
    {
        public void Correct(IList<ProtoTickData> ticks)
        {
            for (var i = 1; i < ticks.Count; i++)
            {
                ticks[i].Timestamp += ticks[i - 1].Timestamp;
                ticks[i].Tick += ticks[i - 1].Tick;
            }
        }
    }
}
