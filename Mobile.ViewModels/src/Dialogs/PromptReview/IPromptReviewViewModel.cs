/*
 * Simple review-prompt dialog with description text.
 */
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.PromptReview
{
	public interface IPromptReviewViewModel : ISimpleDialogViewModel
    {
	    string Description { get; }
    }
}
