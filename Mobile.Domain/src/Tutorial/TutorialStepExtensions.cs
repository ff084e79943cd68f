namespace Mobile.Domain.Tutorial
{
    public static class TutorialStepExtensions
    {
        /// <summary>The steps from the open position up to the congratulations on the first trade.</summary>
        public static bool IsStepAfterTradeAndTillCongratulations(this TutorialStep? step)
        {
            return step > TutorialStep.PlacingOrder && step <= TutorialStep.CongratulationsOnFirstTrade;
        }

        /// <summary>The steps on the symbol overview up to placing the tutorial order.</summary>
        public static bool IsSymbolOverviewStepBeforeTrade(this TutorialStep? step)
        {
            return step >= TutorialStep.CloserLookAtSymbol && step <= TutorialStep.PlacingOrder;
        }
    }
}
