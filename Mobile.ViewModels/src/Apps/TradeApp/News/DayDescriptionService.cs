/*
 * Prefixes a time string with a relative-day label (yesterday, today or tomorrow) or with a "day
 * month" date, judged against the user's current time from the time service. Readiness follows the
 * time service through the base wrapper, so a call before it is ready throws. If the user's
 * current time is unknown, the time string comes back unchanged.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Extensions;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    [Export(InstanceKind.SharedInCompositionContainer, typeof(IDayDescriptionService))]
    public class DayDescriptionService :
        ReadyStatusWrapper,
        IDayDescriptionService
    {
        private readonly IUserTimeService _userTimeService;

        public DayDescriptionService(IUserTimeService userTimeService) : base(userTimeService)
        {
            _userTimeService = userTimeService;
        }

        public string AddDayDescription(System.DateTime userDateTime, string timeString)
        {
            this.ThrowInvalidOperationExceptionIfNotReady("DayDescriptionService");
            var userNow = _userTimeService.UserNow;

            if(userNow == null)
            {
                return timeString;
            }

            // The three day checks are exclusive, so their order only changes which test runs
            // first.
            if (userDateTime.IsYesterday(userNow.Value))
                return string.Format(MobileStrings.YesterdayAt__0, timeString);

            if (userDateTime.IsToday(userNow.Value))
                return string.Format(MobileStrings.TodayAt__0, timeString);

            if (userDateTime.IsTomorrow(userNow.Value))
                return string.Format(MobileStrings.TomorrowAt__0, timeString);

            // Any other day gets a two-digit day and the full month name in the current culture,
            // e.g. "05 March".
            return string.Format(MobileStrings._0__At__1, userDateTime.ToString("dd MMMM"), timeString);
        }
    }
}
