/*
 * Creates NewsInfoViewModel instances for individual calendar events. It holds the five shared
 * services it receives at construction and hands them to every view model it builds, so the caller
 * only supplies the event and whether a day description should be added. Each result registers
 * itself for culture changes, so whoever receives it must dispose it to unregister.
 */
using Core.Container.Attributes;
using Mobile.Domain.Async;
using Mobile.Domain.EconomicCalendar;
using Mobile.Domain.Localization;
using Mobile.Domain.Time;
using Mobile.ViewModels.Services.UserTimeOffset;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    [Export(InstanceKind.Default, typeof(INewsInfoViewModelFactory))]
    public class NewsInfoViewModelFactory : INewsInfoViewModelFactory
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDayDescriptionService _dayDescriptionService;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;
        private readonly IUserOffsetPostfixService _userOffsetPostfixService;
        private readonly IUserTimeService _userTimeService;

        public NewsInfoViewModelFactory(IUserTimeService userTimeService, IUserOffsetPostfixService userOffsetPostfixService,
            IDayDescriptionService dayDescriptionService, ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICurrentCultureService currentCultureService)
        {
            _userTimeService = userTimeService;
            _userOffsetPostfixService = userOffsetPostfixService;
            _dayDescriptionService = dayDescriptionService;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
            _currentCultureService = currentCultureService;
        }

        /// <summary>
        /// Returns a new view model on every call with nothing cached, so two calls with the same
        /// event give two independent instances that each start their own time update.
        /// </summary>
        public INewsInfoViewModel Create(IEconomicEventInfo economicEventInfo, bool showDayDescription)
        {
            return new NewsInfoViewModel(economicEventInfo, showDayDescription, _userTimeService, _userOffsetPostfixService,
                _dayDescriptionService, _singularAsyncOperationFactory, _currentCultureService);
        }
    }
}
