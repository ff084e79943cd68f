/*
 * Observes a trade command promise together with the position protection and the new, possibly
 * null, protection price it carries.
 */
using Mobile.Domain.Promises;
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
	public interface IProtectionAdditionDetector
	{
		void ObservePromise(IPromise<PromiseResult> tradeCommand, IPositionProtection protection, double? newProtectionPrice);
	}
}
