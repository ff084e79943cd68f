/*
 * Presents one economic calendar event to the UI. Currency, country, name, volatility, description
 * and the actual, consensus and previous figures are read straight from the wrapped event, while
 * the event time is turned into a user-facing string in the background. The constructor wraps
 * UpdateUserDateTimeString in a singular async operation, registers for culture changes and starts
 * the first update, and each culture change starts it again. Dispose must be called to stop the
 * operation and unregister the listener; a second call only logs an error.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.EconomicCalendar;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.Time;
using Mobile.Domain.User;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.UserTimeOffset;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    [Export(InstanceKind.MultipleInstance, typeof(INewsInfoViewModel))]
    public sealed class NewsInfoViewModel : ViewModel, INewsInfoViewModel, INewsInfoViewModelBase, IDisposable, INotifyPropertyChanged,
        ICurrentCultureChangedListener
    {
        /// <summary>
        /// Shown in place of any missing actual, consensus or previous figure.
        /// </summary>
        private const string NoValue = "-";
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("NewsInfoViewModel");
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDayDescriptionService _dayDescriptionService;
        /// <summary>
        /// Chosen per instance by the caller. When false, the time string never gets a day
        /// description and the day description service is never awaited.
        /// </summary>
        private readonly bool _showDayDescription;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly IUserOffsetPostfixService _userOffsetPostfixService;
        private readonly IUserTimeService _userTimeService;
        private bool _disposed;
        /// <summary>
        /// Stays null until the first background update finishes, so bindings see null at first.
        /// </summary>
        private string _userDateTimeString;

        public NewsInfoViewModel(IEconomicEventInfo economicEventInfo, bool showDayDescription, IUserTimeService userTimeService,
            IUserOffsetPostfixService userOffsetPostfixService, IDayDescriptionService dayDescriptionService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory, ICurrentCultureService currentCultureService)
        {
            _showDayDescription = showDayDescription;
            _userTimeService = userTimeService;
            _userOffsetPostfixService = userOffsetPostfixService;
            _dayDescriptionService = dayDescriptionService;
            _currentCultureService = currentCultureService;
            EconomicEventInfo = economicEventInfo;
            _singularAsyncOperation =
                singularAsyncOperationFactory.Create(nameof(NewsInfoViewModel), UpdateUserDateTimeString);
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this);

            StartUpdateUserDateTimeString();
        }

        public IEconomicEventInfo EconomicEventInfo { get; }

        public string UserDateTimeString
        {
            get => _userDateTimeString;
            private set => SetProperty(ref _userDateTimeString, value);
        }

        public string Currency => EconomicEventInfo.Currency;

        public string CountryCode => EconomicEventInfo.CountryCode;

        public string Name => EconomicEventInfo.Name;

        public int Volatility => EconomicEventInfo.Volatility;

        public string HtmlDescription => GetHtmlDescription();

        public string ActualResultString => ToDashOrFormattedMoney(EconomicEventInfo.ActualResult);

        public string ConsensusResultString => ToDashOrFormattedMoney(EconomicEventInfo.ConsensusResult);

        public string PreviousResultString => ToDashOrFormattedMoney(EconomicEventInfo.PreviousResult);

        public void OnCurrentCultureChanged()
        {
            StartUpdateUserDateTimeString();
        }

        private void StartUpdateUserDateTimeString()
        {
            _singularAsyncOperation.Start();
        }

        /// <summary>
        /// Waits for the user time service, converts the event's UTC time to user time, formats it
        /// and adds the offset postfix, then optionally adds a day description. The token is
        /// checked after each readiness wait, so a cancelled run returns without writing
        /// UserDateTimeString.
        /// </summary>
        private async Task UpdateUserDateTimeString(IPublicCancellationToken cancellationToken)
        {
            await _userTimeService.ReadyAsync(cancellationToken).HandleCancellation();
            if (cancellationToken.IsCanceled)
            {
                return;
            }

            var userDateTime = _userTimeService.UtcToUserTime(EconomicEventInfo.UtcDateTime);

            // The escaped colon forces a literal colon and HH gives a 24-hour clock, so a user
            // time of 16:05 becomes "16:05" whatever the culture's time separator is.
            var timeString = userDateTime.ToString(@"HH\:mm");
            var userTimeStringWithOffset = _userOffsetPostfixService.AddOffsetPostfix(timeString);

            if (!_showDayDescription)
            {
                UserDateTimeString = userTimeStringWithOffset;
                return;
            }

            await _dayDescriptionService.ReadyAsync(cancellationToken).HandleCancellation();
            if (cancellationToken.IsCanceled)
            {
                return;
            }

            // The day description receives the converted user time, so any day wording follows the
            // user's clock rather than UTC.
            UserDateTimeString = _dayDescriptionService.AddDayDescription(userDateTime, userTimeStringWithOffset);
        }

        private string GetHtmlDescription()
        {
            // Prefers the HTML description and falls back to the plain one. It yields an empty
            // string when both are null, so bindings never get null.
            return EconomicEventInfo.HtmlDescription ?? EconomicEventInfo.Description ?? string.Empty;
        }

        private string ToDashOrFormattedMoney(decimal? value)
        {
            // "0.##" keeps at most two decimals and drops trailing zeros, using the current
            // culture. With unit "%", 1.234 gives "1.23%" and 3.50 gives "3.5%"; null gives "-"
            // with no unit.
            return value == null ? NoValue : value.Value.ToString("0.##") + EconomicEventInfo.Unit;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                _logger.DevError("CTXM-9487 Double dispose is prohibited for " + GetType().Name);
                return;
            }
            // Set before releasing resources so a repeated call takes the early return above.
            _disposed = true;

            _singularAsyncOperation.Dispose();
            // After this, culture changes no longer restart the time update for this instance.
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
        }
    }
}
