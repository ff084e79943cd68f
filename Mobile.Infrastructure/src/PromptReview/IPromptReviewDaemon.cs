/*
 * Declares an interface whose only contract is disposal, inherited from IDisposable.
 */
using System;

namespace Mobile.Infrastructure.PromptReview
{
    public interface IPromptReviewDaemon : IDisposable
    {
    }
}
