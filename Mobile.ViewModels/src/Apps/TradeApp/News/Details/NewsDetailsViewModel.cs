/*
 * Page view model that loads and shows one economic calendar event. Initialization stores the
 * identifier, date and asset from the parameters, waits for the economic calendar repository to be
 * ready, looks the event up by those three values, and wraps the result in a news info view model
 * built by the factory. IsLoading starts true and is cleared only once an event is found. A
 * private cancellation token created in the constructor governs the repository calls and is
 * cancelled on Dispose, which also disposes the news info view model if one was made.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.EconomicCalendar.Repositories;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.News.Details
{
    [Export(InstanceKind.Transient, typeof(INewsDetailsViewModel), typeof(NewsDetailsViewModel))]
    public class NewsDetailsViewModel :
        PageViewModel<NewsDetailsViewModelParameters>,
        INewsDetailsViewModel
    {
        /// <summary>
        /// Created here and cancelled in Dispose, this token, not the one passed to
        /// InitializeAsync, is the one the repository calls observe.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IEconomicCalendarRepository _economicCalendarRepository;
        private readonly INewsInfoViewModelFactory _newsInfoViewModelFactory;
        private string _asset;
        private DateTime _dateTime;
        private bool _isLoading = true;
        private string _newsInfoId;
        private INewsInfoViewModel _newsInfoViewModel;

        public NewsDetailsViewModel(INewsInfoViewModelFactory newsInfoViewModelFactory,
            IEconomicCalendarRepository economicCalendarRepository,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IValidationAdapterFactory validationAdapterFactory) :
            base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _newsInfoViewModelFactory = newsInfoViewModelFactory;
            _economicCalendarRepository = economicCalendarRepository;
            _cancellationToken = privateCancellationTokenFactory.Create();
        }

        public override string Title => MobileStrings.EventDetails;

        public override string AnalyticScreenId => "NewsDetails";

        public INewsInfoViewModel NewsInfoViewModel
        {
            get => _newsInfoViewModel;
            private set
            {
                _newsInfoViewModel = value;
                // Raises the change notification on every assignment without comparing against the
                // old value.
                RaisePropertyChanged(nameof(NewsInfoViewModel));
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            private set => SetProperty(ref _isLoading, value);
        }

        protected override async Task InitializeAsync(NewsDetailsViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);
            _newsInfoId = parameters.NewsInfoId;
            _dateTime = parameters.DateTime;
            _asset = parameters.Asset;
            await GetNewsInfoByIdAsync().HandleCancellation();
        }

        private async Task GetNewsInfoByIdAsync()
        {
            // The lookup waits for the repository to be ready first, so a page opened early blocks
            // here rather than querying an unloaded repository.
            await _economicCalendarRepository.ReadyAsync(_cancellationToken.PublicToken);
            var newsInfo = (await _economicCalendarRepository.GetByIdAsync(_asset, _newsInfoId, _dateTime, true, _cancellationToken.PublicToken))
                .EventInfo;
            // When no event is found, nothing is assigned and IsLoading stays true.
            if (newsInfo == null)
            {
                return;
            }

            NewsInfoViewModel = _newsInfoViewModelFactory.Create(newsInfo, true);
            IsLoading = false;
        }

        public override void Dispose()
        {
            // Cancelling first stops a pending lookup before the view model it would fill is
            // disposed.
            _cancellationToken.Cancel();
            NewsInfoViewModel?.Dispose();
            base.Dispose();
        }
    }
}
