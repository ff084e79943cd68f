/*
 * Shows the review prompt with the given parameters.
 */
using Mobile.Domain.PromptReview;

namespace Mobile.ViewModels.Dialogs.PromptReview
{
	public interface IPromptReviewDialogService
	{
		void Show(PromptReviewParameters promptReviewParameters);
	}
}
