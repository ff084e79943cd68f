using System;

namespace Mobile.Domain.PromptReview
{
    public class PromptReviewParameters
    {
    }
}
