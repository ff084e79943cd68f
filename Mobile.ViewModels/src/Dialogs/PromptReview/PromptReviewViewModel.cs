/*
 * Backs the rate-the-app prompt. Its description is built once from the build's product name.
 * Submitting tracks a shown event with the profit from the parameters and an accepted flag of
 * true. It then records the current UTC time as a redirect date and tries to open the store's
 * rating page. Canceling tracks the same event with false and records no date.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.PromptReview;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.PromptReview
{
    [Export(typeof(IPromptReviewViewModel), InstanceKind.PerDependency)]
    public class PromptReviewViewModel : SimpleDialogViewModelBase, IPromptReviewViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly ILocalTimeService _localTimeService;
        private readonly IPlatformStoreService _platformStoreService;
        private readonly PromptReviewParameters _promptReviewParameters;
        private readonly IPromptReviewPersistenceService _promptReviewPersistenceService;

        public PromptReviewViewModel(PromptReviewParameters promptReviewParameters, IAsyncMobileRelayCommandFactory mobileRelayCommandFactory, INavigationService navigationService,
            IPlatformStoreService platformStoreService, IPromptReviewPersistenceService promptReviewPersistenceService, ILocalTimeService localTimeService, IBuildConfiguration buildConfiguration, IAnalyticService analyticService) : base(mobileRelayCommandFactory, navigationService)
        {
            _promptReviewParameters = promptReviewParameters;
            _platformStoreService = platformStoreService;
            _promptReviewPersistenceService = promptReviewPersistenceService;
            _localTimeService = localTimeService;
            _analyticService = analyticService;
            // Computed once here, so the text does not follow later changes to the product name.
            Description = string.Format(MobileStrings.WouldYouLikeToRateProduct, buildConfiguration.ProductName);
        }

        /// <summary>
        /// nameof gives the string "PromptReview".
        /// </summary>
        public override string AnalyticScreenId => nameof(PromptReview);

        public string Description { get; }

        public override string Title => string.Empty;

        protected override Task OnSubmit()
        {
            _analyticService.Track(new PromptReviewShownEvent(_promptReviewParameters.ProfitInUsd, true));
            // The date is stored before the store page is tried, so it is recorded even if opening
            // the rating page fails.
            _promptReviewPersistenceService.AddRedirectDate(_localTimeService.LocalUtcNow);
            _platformStoreService.TryGoToApplicationRatingPage();

            // All work above is synchronous, so a completed task is returned.
            return Task.CompletedTask;
        }

        protected override void OnCancel()
        {
            // Only the analytics event is sent; the persistence service is not touched on cancel.
            _analyticService.Track(new PromptReviewShownEvent(_promptReviewParameters.ProfitInUsd, false));
        }
    }
}
