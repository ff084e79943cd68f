/*
 * Records one fill of a closing deal: the deal id, filled volume, execution time and price, copied
 * unchanged from the constructor. ClosingLightDeal orders these by ExecutionTime.
 */
using System;

namespace Mobile.Domain.Deals
{
	public class ClosingDealOffset : IClosingDealOffset
	{
		public ClosingDealOffset(long dealId, decimal filledVolume, DateTime executionTime, decimal executionPrice)
		{
			DealId = dealId;
			FilledVolume = filledVolume;
			ExecutionTime = executionTime;
			ExecutionPrice = executionPrice;
		}

		public long DealId { get; }
		public decimal FilledVolume { get; }
		public DateTime ExecutionTime { get; }
		public decimal ExecutionPrice { get; }
	}
}
