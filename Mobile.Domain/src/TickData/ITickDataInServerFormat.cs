using System;

namespace Mobile.Domain.TickData
{
    /// <summary>A tick as the server sends it: Unix milliseconds and the price in server quote form.</summary>
    public interface ITickDataInServerFormat
    {
        long Timestamp { get; }
        long Tick { get; }
    }
}
