namespace Mobile.Domain.Tutorial.Steps.Trade
{
    /// <summary>
    /// Tutorial steps of the branch where the tutorial position ends in loss.
    /// </summary>
    public static class ResultIsLossPositionTutorialStep
    {
        public const TutorialStep After = TutorialStep.RealizeOurLoss;

        public const TutorialStep Closing = TutorialStep.TapXToClosePosition;
    }
}
