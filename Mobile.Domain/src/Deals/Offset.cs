using System;

namespace Mobile.Domain.Deals
{
    /// <summary>
    /// One deal that offsets (or is offset by) another, with its volume and execution.
    /// </summary>
    public class Offset : IOffset
    {
        public Offset(long dealId, decimal volume, double executionPrice, DateTime executionTime)
        {
            DealId = dealId;
            Volume = volume;
            ExecutionPrice = executionPrice;
            ExecutionTime = executionTime;
        }

        public long DealId { get; }
        public decimal Volume { get; }
        public double ExecutionPrice { get; }
        public DateTime ExecutionTime { get; }
    }
}
