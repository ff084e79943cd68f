namespace Mobile.Domain.PromptReview
{
    public class PromptReviewParameters
    {
        public PromptReviewParameters(decimal profitInUsd)
        {
            ProfitInUsd = profitInUsd;
        }

        /// <summary>
        /// The net profit that made the review prompt show.
        /// </summary>
        public decimal ProfitInUsd { get; }
    }
}
