using System.Linq;

namespace Mobile.Domain.Deals
{
    public static class DealOffsetsExtensions
    {
        /// <summary>
        /// The opening deals that the deal closes (its Offsetting list), as closing-deal offsets.
        /// </summary>
        public static IClosingDealOffset[] IntoClosingDealOffsetArray(this IDealOffsets dealOffsets)
        {
            return dealOffsets.Offsetting
                .Select(offset => (IClosingDealOffset)new ClosingDealOffset(offset.DealId, offset.Volume,
                    offset.ExecutionTime, (decimal)offset.ExecutionPrice))
                .ToArray();
        }
    }
}
