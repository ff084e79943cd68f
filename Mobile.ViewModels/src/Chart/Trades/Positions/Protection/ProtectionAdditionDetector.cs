/*
 * Tracks an analytics event when a trade command adds a stop loss or take profit to a position
 * that had none of that type. ObservePromise decides right away, from the position's current state
 * and the new price, whether the command adds protection. Only then does it attach a success
 * callback, which tracks ProtectionAddedEvent with "chart" as the source.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Promises;
using Mobile.Domain.Protection;
using Mobile.Domain.Trading.Positions;


namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    [Export(InstanceKind.SingleInstancePerProcess, typeof(IProtectionAdditionDetector))]
    public class ProtectionAdditionDetector : IProtectionAdditionDetector
    {
		public ProtectionAdditionDetector(IAnalyticService analyticService)
		{
			_analyticService = analyticService;
		}

		public void ObservePromise(IPromise<PromiseResult> tradeCommand, IPositionProtection protection, double? newProtectionPrice)
		{
			if(!IsAddingProtectionCommand(protection,newProtectionPrice))
				return;

			tradeCommand.OnSuccess(result => SendProtectionAddedEventToSegment(protection));
		}

		
		private static bool IsAddingProtectionCommand(IPositionProtection protection, double? newProtectionPrice)
		{
			// Any protection type other than StopLoss is handled as take profit.
			if (protection.ProtectionType == ProtectionType.StopLoss)
			{
				if (!protection.Position.StopLoss.HasValue)
				{
					return newProtectionPrice != null;
				}
			}
			else
			{
				if (!protection.Position.TakeProfit.HasValue)
				{
					return newProtectionPrice != null;
				}
			}
			// An existing protection of that type gives false, so changing or removing it is not
			// tracked.
			return false;
		}

		private void SendProtectionAddedEventToSegment(IPositionProtection protection)
		{
			// The stop-loss and take-profit flags are read when the success callback runs, not
			// when ObservePromise was called.
			_analyticService.Track(new ProtectionAddedEvent("chart", protection.TradeSide,protection.Position.StopLoss.HasValue,protection.Position.TakeProfit.HasValue));
		}


		private readonly IAnalyticService _analyticService;

    }
}
