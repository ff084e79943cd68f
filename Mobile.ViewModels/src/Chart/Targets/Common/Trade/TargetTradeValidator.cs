/*
 * Checks that a target price still lies ahead of the current quotes before a trade on it is
 * allowed.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
	[Export(typeof(ITargetTradeValidator))]
	public class TargetTradeValidator : ITargetTradeValidator
	{
		public bool IsValid(ISymbol symbolModel, bool isTargetRising, decimal targetPrice)
		{
			// Both ask and bid must be present; if either quote is missing the target is treated
			// as invalid.
			if (symbolModel.Ask is not { } ask
			    || symbolModel.Bid is not { } bid)
			{
				return false;
			}

			// A rising target must sit above the ask, a falling one below the bid; for example,
			// ask 1.2000 with rising target 1.1990 fails.
			return isTargetRising ? ask.Value < targetPrice : bid.Value > targetPrice;
		}
	}
}
