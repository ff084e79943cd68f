/*
 * Binds three strings from the shared market session service: an open or closed prefix, the joined
 * names of working sessions, and a countdown. The service's two events drive different refreshes.
 * A change in the set of open sessions refreshes the prefix and the names. Every tick refreshes
 * the prefix and the countdown, so the names are not re-read each second. The view model also
 * creates a credit page element from the supplied factory, exposes it, and disposes it together
 * with itself.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.BalanceLine.MarketSessions;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// Balance line page with the working forex sessions; while the market is closed, Time counts down
    /// to the next opening.
    /// </summary>
    [Export(InstanceKind.InstancePerResolve, typeof(ITradingSessionsPageViewModel))]
    public class TradingSessionsPageViewModel : ViewModel, ITradingSessionsPageViewModel
    {
        private readonly IMarketSessionInfoService _marketSessionInfoService;
        private readonly ICalculatedField<string> _tradingSessionsPrefix;
        private readonly ICalculatedField<string> _tradingSessions;
        private readonly ICalculatedField<string> _time;

        public TradingSessionsPageViewModel(IMarketSessionInfoService marketSessionInfoService,
            IFactory<ICreditPageElementViewModel> creditPageElementViewModelFactory)
        {
            _marketSessionInfoService = marketSessionInfoService;

            _tradingSessionsPrefix = CalculatedFields.CreateCalculatedField(this, nameof(TradingSessionsPrefix),
                () => _marketSessionInfoService.GetCurrentMarketSessionPrefix());
            _tradingSessions = CalculatedFields.CreateCalculatedField(this, nameof(TradingSessions),
                () => _marketSessionInfoService.GetCurrentMarketSessionName());
            _time = CalculatedFields.CreateCalculatedField(this, nameof(Time), FormatTime);
            // Created per instance and owned here; Dispose releases it.
            CreditPageElementViewModelForIOS = creditPageElementViewModelFactory.Create();

            _marketSessionInfoService.MarketSessionChanged += OnMarketSessionChanged;
            _marketSessionInfoService.StateChanged += OnStateChanged;
        }

        public string TradingSessionsPrefix => _tradingSessionsPrefix.Value;

        public string TradingSessions => _tradingSessions.Value;

        public string Time => _time.Value;

        public ICreditPageElementViewModel CreditPageElementViewModelForIOS { get; }

        /// <summary>
        /// Empty while a session works, else the time till the next one as h:mm:ss.
        /// </summary>
        private string FormatTime()
        {
            if (_marketSessionInfoService.IsMarketActive)
            {
                return string.Empty;
            }

            var startsIn = _marketSessionInfoService.MarketStartsIn;
            // Hours come from TotalHours and are truncated, so waits longer than a day do not
            // wrap. For example, 26 h 5 min 9 s gives 26:05:09.
            return $"{(int)startsIn.TotalHours}:{startsIn.Minutes:00}:{startsIn.Seconds:00}";
        }

        private void OnMarketSessionChanged()
        {
            _tradingSessionsPrefix.Refresh();
            _tradingSessions.Refresh();
        }

        private void OnStateChanged()
        {
            // Runs on every tick. The names are left to OnMarketSessionChanged, because their
            // cached string only changes when the set of open sessions changes.
            _tradingSessionsPrefix.Refresh();
            _time.Refresh();
        }

        public void Dispose()
        {
            // The session service is registered as a single shared instance, so these
            // subscriptions would keep this view model alive if they were not removed.
            _marketSessionInfoService.MarketSessionChanged -= OnMarketSessionChanged;
            _marketSessionInfoService.StateChanged -= OnStateChanged;
            CreditPageElementViewModelForIOS.Dispose();
        }
    }
}
