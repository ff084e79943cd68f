/*
 * Immutable tick in long form, holding a timestamp and a tick value, both set once by the
 * constructor.
 */
namespace Mobile.Domain.TickData
{
    public class TickDataInServerFormat : ITickDataInServerFormat
    {
        public TickDataInServerFormat(long timestamp, long tick)
        {
            Timestamp = timestamp;
            Tick = tick;
        }

        public long Timestamp { get; }
        public long Tick { get; }
    }
}
