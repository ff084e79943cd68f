using System.Linq;
using Mobile.Domain.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.Filter;

namespace Mobile.ViewModels.Apps.Blotter.Analytic.Events
{
    /// <summary>
    /// Snapshot of an applied filter. Nullable values are group states: true when every option in
    /// the group is on, false when none are, and null when mixed.
    /// </summary>
    public class BlotterFilterAppliedAnalyticEvent : IAnalyticEvent
    {
        public bool? MarketAnalysisFilterValue { get; set; }

        public bool CalendarFilterValue { get; set; }

        public bool AutochartistFilterValue { get; set; }

        public bool TradingCentralFilterValue { get; set; }

        public bool FinancialNewsFilterValue { get; set; }

        public bool CryptoNewsFilterValue { get; set; }

        public bool? AllTradingAccountsFilterValue { get; set; }

        public bool? TradingEventsFilterValue { get; set; }

        public bool MarketOrderFilledFilterValue { get; set; }

        public bool PendingOrderFilledFilterValue { get; set; }

        public bool PositionModifiedFilterValue { get; set; }

        public bool PositionClosedFilterValue { get; set; }

        public bool PendingOrderRejectedFilterValue { get; set; }

        public bool? TransactionsFilterValue { get; set; }

        public bool DepositFilterValue { get; set; }

        public bool WithdrawalFilterValue { get; set; }

        public bool? CopyEventsFilterValue { get; set; }

        public bool InvestorAlertsFilterValue { get; set; }

        public bool ProviderAlertsFilterValue { get; set; }

        public bool? PellaroEventsFilterValue { get; set; }

        public bool LoginFilterValue { get; set; }

        public bool AccountCreatedFilterValue { get; set; }

        /// <summary>
        /// For example, (true, false) gives null, (true, true) gives true and (false, false) gives
        /// false. An empty array gives false because the zero check comes first.
        /// </summary>
        private static bool? CalculateGroupValue(params bool[] groupOptionsValues)
        {
            int enabledOptionsCount = groupOptionsValues.Count(option => option);

            return enabledOptionsCount == 0
                       ? (bool?)false
                       : enabledOptionsCount == groupOptionsValues.Length
                           ? (bool?)true
                           : null;
        }

        /// <summary>
        /// Only reads the filter. Each group value is derived from the same flags that are also
        /// reported one by one.
        /// </summary>
        public static BlotterFilterAppliedAnalyticEvent Create(IFilter filter)
        {
            // Ctids must implement IPellaroEventsFilterReadonly, otherwise this cast throws
            // InvalidCastException.
            var ctids = ((IPellaroEventsFilterReadonly)filter.Ctids).Accounts;
            int enabledCtidsCount = ctids.Count();

            return new BlotterFilterAppliedAnalyticEvent
            {
                MarketAnalysisFilterValue = CalculateGroupValue(filter.Autochartist.IsVisible,
                                                                filter.TradingCentral.IsVisible),
                CalendarFilterValue = filter.EconomicCalendar.IsVisible,
                AutochartistFilterValue = filter.Autochartist.IsVisible,
                TradingCentralFilterValue = filter.TradingCentral.IsVisible,
                CryptoNewsFilterValue = filter.Messages.IsCryptoNewsVisible,
                FinancialNewsFilterValue = filter.Messages.IsFinancialNewsVisible,
                AllTradingAccountsFilterValue = enabledCtidsCount == 0
                                                    ? (bool?)false
                                                    : enabledCtidsCount == ctids.Count()
                                                        ? (bool?)true
                                                        : null,
                TradingEventsFilterValue = CalculateGroupValue(filter.Ctids.MarketOrderFilled,
                                                               filter.Ctids.PendingOrderFilled,
                                                               filter.Ctids.PositionModified,
                                                               filter.Ctids.PositionClosed,
                                                               filter.Ctids.PendingOrderRejected),
                MarketOrderFilledFilterValue = filter.Ctids.MarketOrderFilled,
                PendingOrderFilledFilterValue = filter.Ctids.PendingOrderFilled,
                PositionModifiedFilterValue = filter.Ctids.PositionModified,
                PositionClosedFilterValue = filter.Ctids.PositionClosed,
                PendingOrderRejectedFilterValue = filter.Ctids.PendingOrderRejected,
                TransactionsFilterValue = CalculateGroupValue(filter.Ctids.Deposit,
                                                              filter.Ctids.Withdrawal),
                DepositFilterValue = filter.Ctids.Deposit,
                WithdrawalFilterValue = filter.Ctids.Withdrawal,
                CopyEventsFilterValue = CalculateGroupValue(filter.Copy.InvestorAlertsVisibility,
                                                            filter.Copy.ProviderAlertsVisibility),
                InvestorAlertsFilterValue = filter.Copy.InvestorAlertsVisibility,
                ProviderAlertsFilterValue = filter.Copy.ProviderAlertsVisibility,
                PellaroEventsFilterValue = CalculateGroupValue(filter.Ctids.Login,
                                                            filter.Ctids.AccountCreated),
                LoginFilterValue = filter.Ctids.Login,
                AccountCreatedFilterValue = filter.Ctids.AccountCreated
            };
        }
    }
}
