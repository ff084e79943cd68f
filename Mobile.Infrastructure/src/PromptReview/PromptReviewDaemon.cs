/*
 * Watches closed deals and asks the user for a store review when several gates pass. The
 * constructor subscribes OnDealReceived to the deal repository's Received event and creates the
 * cancellation token and the deposit-to-USD exchanger provider; Dispose releases all three. Each
 * deal runs through the gates in order: tutorial off, exchanger ready and able to convert, at
 * least 30 days since the last prompt, the non-Android store-redirect limit, and a USD profit
 * above the build's threshold. Prompt timestamps and redirect history are kept in
 * IPromptReviewPersistenceService.
 */
using System;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Deals;
using Mobile.Domain.Extensions;
using Mobile.Domain.PromptReview;
using Mobile.Domain.Time;
using Mobile.Domain.Trading.Deals;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Dialogs.PromptReview;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.PromptReview
{
    [Export(InstanceKind.SingleInstance, typeof(IPromptReviewDaemon))]
    public class PromptReviewDaemon : IPromptReviewDaemon, IDisposable
    {
        /// <summary>
        /// Pause between recording the prompt and showing the dialog: 5000 ms, or five seconds.
        /// </summary>
        private const int DelayBeforeShowingPromptReviewDialogInMilliseconds = 5000;
        private const int DaysInYear = 365;
        private const int DaysInMonth = 30;
        /// <summary>
        /// On iOS, after three store redirects the prompt is suppressed until the third most recent
        /// stored redirect is more than 365 days old.
        /// </summary>
        private const int AllowedAmountOfRedirectsDuringYear = 3;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("PromptReviewDaemon");
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IDelayService _delayService;
        private readonly IDepositToUsdExchangerProvider _depositToUsdExchangerProvider;
        private readonly ILightDealRepository _lightDealRepository;
        private readonly ILocalTimeService _localTimeService;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IPromptReviewDialogService _promptReviewDialogService;
        private readonly IPromptReviewPersistenceService _promptReviewPersistenceService;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;

        public PromptReviewDaemon(
            ILightDealRepository lightDealRepository,
            IFactory<IDepositToUsdExchangerProvider> depositToUsdExchangerProviderFactory,
            IPromptReviewDialogService promptReviewDialogService,
            IPromptReviewPersistenceService promptReviewPersistenceService,
            ILocalTimeService localTimeService,
            IDelayService delayService,
            IPlatformKindProvider platformKindProvider,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            IBuildConfiguration buildConfiguration,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _lightDealRepository = lightDealRepository;
            _promptReviewDialogService = promptReviewDialogService;
            _promptReviewPersistenceService = promptReviewPersistenceService;
            _localTimeService = localTimeService;
            _delayService = delayService;
            _platformKindProvider = platformKindProvider;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _buildConfiguration = buildConfiguration;
            _lightDealRepository.Received += OnDealReceived;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // The exchanger provider comes from a factory, so this daemon owns it and disposes it
            // in Dispose.
            _depositToUsdExchangerProvider = depositToUsdExchangerProviderFactory.Create();
        }

        public void Dispose()
        {
            _lightDealRepository.Received -= OnDealReceived;
            // Cancels the token passed to ReadyAsync in OnDealReceived; the later delay uses
            // PublicCancellationToken.None, so cancelling does not reach it.
            _privateCancellationToken.Cancel();
            _depositToUsdExchangerProvider.Dispose();
        }

        /// <summary>
        /// Event handler, hence async void: nothing awaits it, and each early return below logs why
        /// the prompt was skipped.
        /// </summary>
        private async void OnDealReceived(IClosingLightDeal deal)
        {
            if (_tutorialAvailabilityValueSource.Value)
            {
                _logger.Info("Prompt review is not shown because tutorial is active");
                return;
            }

            await _depositToUsdExchangerProvider.ReadyAsync(_privateCancellationToken.PublicToken);
            var deferExchanger = _depositToUsdExchangerProvider.Value;
            // A null exchanger makes the null-conditional yield null, and ?? true turns that into
            // a skip, so the Exchange call below always has an exchanger that reports CanExchange.
            if (!deferExchanger?.CanExchange ?? true)
            {
                _logger.Info("Prompt review is not shown because deferExchanger can not exchange");
                return;
            }

            // Both check methods return true when the prompt must be suppressed, not when it is
            // allowed.
            if (CheckDaysFromLastPromptReviewDialog())
            {
                _logger.Info("Prompt review is not shown because count of days from last dialog is less than threshold");
                return;
            }

            if (CheckCountOfRedirectsToStoreDuringYearIfNeeded())
            {
                _logger.Info("Prompt review is not shown because count of redirects to store is more than threshold");
                return;
            }

            var profit = deal.NetProfit;
            var netProfitInUsd = deferExchanger.Exchange(profit);
            // Strictly greater is required: with a threshold of 50, a profit of exactly 50 USD is
            // skipped and 50.01 passes.
            if (netProfitInUsd <= (decimal) _buildConfiguration.PromptReviewProfit)
            {
                _logger.Info($"Prompt review is not shown because profit in usd is less than threshold, netProfitInUsd: {netProfitInUsd}");
                return;
            }

            // Recorded before the delay, so a deal arriving during those five seconds already sees
            // the new date and is stopped by the 30-day check.
            _promptReviewPersistenceService.LastPromptReviewDialogShown = _localTimeService.LocalUtcNow;

            await _delayService.Delay(DelayBeforeShowingPromptReviewDialogInMilliseconds, PublicCancellationToken.None);

            _logger.Info("Prompt review dialog is shown");
            _promptReviewDialogService.Show(new PromptReviewParameters(netProfitInUsd));
        }

        private bool CheckCountOfRedirectsToStoreDuringYearIfNeeded()
        {
            // Android is never limited, and with fewer than three stored dates there is nothing to
            // limit.
            if (_platformKindProvider.IsAndroid || _promptReviewPersistenceService.RedirectToStoreDates.Count < AllowedAmountOfRedirectsDuringYear)
            {
                return false;
            }

            // After sorting descending, Take(3).Last() is the third most recent date, whatever the
            // number of entries.
            var dateOfPenultimateReject = _promptReviewPersistenceService.RedirectToStoreDates.OrderByDescending(dates => dates).Take(AllowedAmountOfRedirectsDuringYear).Last();

            // Example: redirects 10, 100 and 200 days ago give 200 <= 365, so the prompt is
            // suppressed; if the third most recent were 400 days old, the prompt would be allowed.
            return (_localTimeService.LocalUtcNow - dateOfPenultimateReject).Days <= DaysInYear;
        }

        private bool CheckDaysFromLastPromptReviewDialog()
        {
            var nullableLastPromptReviewDialogShown = _promptReviewPersistenceService.LastPromptReviewDialogShown;
            if (!nullableLastPromptReviewDialogShown.HasValue)
            {
                return false;
            }

            // TimeSpan.Days counts whole days only, so 29 days and 23 hours gives 29 and still
            // suppresses; a null date means no prompt was ever shown.
            return (_localTimeService.LocalUtcNow - nullableLastPromptReviewDialogShown.Value).Days < DaysInMonth;
        }
    }
}
