/*
 * Builds a review-prompt view model from the given parameters through the factory and pushes it
 * onto navigation; the user's answer is handled by that view model.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.PromptReview;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.PromptReview
{
    [Export(typeof(IPromptReviewDialogService), InstanceKind.SingleInstance)]
    public class PromptReviewDialogService : IPromptReviewDialogService
    {
        private readonly IFactory<PromptReviewParameters, IPromptReviewViewModel> _promptReviewViewModelFactory;
        private readonly INavigationService _navigationService;

        public PromptReviewDialogService(INavigationService navigationService, IFactory<PromptReviewParameters, IPromptReviewViewModel> promptReviewViewModelFactory)
        {
            _navigationService = navigationService;
            _promptReviewViewModelFactory = promptReviewViewModelFactory;
        }

        public void Show(PromptReviewParameters promptReviewParameters)
        {
            // Each call creates a new instance, so repeated calls push separate dialogs.
            var dialog = _promptReviewViewModelFactory.Create(promptReviewParameters);
            _navigationService.Push(dialog);
        }
    }
}
