/*
 * Chooses which tutorial step to show for a position from the sign of its net profit. A net profit
 * of exactly zero counts as a loss.
 */
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Steps.Trade;

namespace Mobile.Infrastructure.Extensions
{
	public static class PositionExtensions
	{
		public static TutorialStep GetAfterWaitingTutorialStep(this IPosition position) 
			=> position.Profits.NetProfit > 0
				   ? (TutorialStep)ResultIsProfitPositionTutorialStep.After
				   : ResultIsLossPositionTutorialStep.After;
		
		/// <summary>
		/// A profit goes straight to the profit After step, while a loss or zero goes to the loss
		/// Closing step instead of its After step.
		/// </summary>
		public static TutorialStep GetClosingPositionTutorialStep(this IPosition position) 
			=> position.Profits.NetProfit > 0
				   ? (TutorialStep)ResultIsProfitPositionTutorialStep.After
				   : ResultIsLossPositionTutorialStep.Closing;
	}
}
