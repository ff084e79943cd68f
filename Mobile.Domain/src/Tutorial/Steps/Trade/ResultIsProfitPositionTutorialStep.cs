namespace Mobile.Domain.Tutorial.Steps.Trade
{
    /// <summary>
    /// Tutorial steps of the branch where the tutorial position ends in profit.
    /// </summary>
    public static class ResultIsProfitPositionTutorialStep
    {
        public const TutorialStep After = TutorialStep.LetsRealizeProfit;
    }
}
