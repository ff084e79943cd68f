/*
 * Builds an analytics snapshot of which blotter item types and accounts a filter currently shows.
 * FromMutableFilter reads each item-type flag once through the filter's GetTypeOptionValue and
 * keeps it in a local. It reports every flag on its own and also passes the flags to
 * CalculateGroupValue to get the tri-state group values. The account group is the exception: it
 * comes from the enabled and disabled account counts rather than from flags.
 */
using System.Linq;
using Mobile.Domain.Blotter.Events;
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
        /// <summary>
        /// Group of the Autochartist and TradingCentral flags; it is null when only one of them is
        /// on.
        /// </summary>
        public bool? MarketAnalysisFilterValue { get; set; }

        public bool CalendarFilterValue { get; set; }

        public bool AutochartistFilterValue { get; set; }

        public bool TradingCentralFilterValue { get; set; }

        public bool FinancialNewsFilterValue { get; set; }

        /// <summary>
        /// A single flag covering both crypto article types, with and without image, not a group
        /// value.
        /// </summary>
        public bool CryptoNewsFilterValue { get; set; }

        /// <summary>
        /// Derived from account counts, not from per-account flags, so it has no matching
        /// single-value properties.
        /// </summary>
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

        /// <summary>
        /// Group of the Login and AccountCreated flags.
        /// </summary>
        public bool? PellaroEventsFilterValue { get; set; }

        public bool LoginFilterValue { get; set; }

        public bool AccountCreatedFilterValue { get; set; }

        /// <summary>
        /// For example, (true, false) gives null, (true, true) gives true and (false, false) gives
        /// false. An empty array gives false because the zero check comes first.
        /// </summary>
        private static bool? CalculateGroupValue(params bool[] groupOptionsValues)
        {
            // Counts only the true entries; for (true, false, true) this gives 2 of 3, which leads
            // to null below.
            int enabledOptionsCount = groupOptionsValues.Count(option => option);

            // The zero check must stay first: with an empty array the count and the length are
            // both 0, and reversing the checks would return true.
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
        public static BlotterFilterAppliedAnalyticEvent FromMutableFilter(IMutableFilter filter)
        {
            // Local function over the captured filter; the news lines pass two types at once and
            // get back one flag for both.
            bool Visible(params BlotterItemType[] types) => filter.GetTypeOptionValue(types);
            // With no enabled accounts the group is false, whatever DisabledAccounts holds.
            int enabledCtidsCount = filter.EnabledAccounts.Count;
            // Flags that are reported alone and also feed a group are read once, so a group value
            // cannot disagree with its own single values.
            bool autochartist = Visible(BlotterItemType.AutochartistMessage);
            bool tradingCentral = Visible(BlotterItemType.TradingCentralMessage);
            bool marketOrderFilled = Visible(BlotterItemType.OrderFilledItem);
            bool pendingOrderFilled = Visible(BlotterItemType.PendingOrderFilledItem);
            bool positionModified = Visible(BlotterItemType.PositionModifiedItem);
            bool positionClosed = Visible(BlotterItemType.PositionClosedItem);
            bool pendingOrderRejected = Visible(BlotterItemType.PendingOrderRejectedItem);
            bool deposit = Visible(BlotterItemType.DepositRequest);
            bool withdrawal = Visible(BlotterItemType.WithdrawalRequest);
            bool login = Visible(BlotterItemType.LoginItem);
            bool accountCreated = Visible(BlotterItemType.AccountRegistration);

            // In AllTradingAccountsFilterValue, 3 enabled and 0 disabled accounts give true, while
            // 3 enabled and 1 disabled give null.
            return new BlotterFilterAppliedAnalyticEvent
            {
                MarketAnalysisFilterValue = CalculateGroupValue(autochartist, tradingCentral),
                CalendarFilterValue = Visible(BlotterItemType.EconomicCalendarItem),
                AutochartistFilterValue = autochartist,
                TradingCentralFilterValue = tradingCentral,
                CryptoNewsFilterValue = Visible(BlotterItemType.CryptoArticleWithImage, BlotterItemType.CryptoArticleWithoutImage),
                FinancialNewsFilterValue = Visible(BlotterItemType.ArticleWithoutImage, BlotterItemType.ArticleWithImage),
                AllTradingAccountsFilterValue = enabledCtidsCount == 0
                                                    ? (bool?)false
                                                    : filter.DisabledAccounts.Count == 0
                                                        ? (bool?)true
                                                        : null,
                TradingEventsFilterValue = CalculateGroupValue(marketOrderFilled, pendingOrderFilled, positionModified,
                                                               positionClosed, pendingOrderRejected),
                MarketOrderFilledFilterValue = marketOrderFilled,
                PendingOrderFilledFilterValue = pendingOrderFilled,
                PositionModifiedFilterValue = positionModified,
                PositionClosedFilterValue = positionClosed,
                PendingOrderRejectedFilterValue = pendingOrderRejected,
                TransactionsFilterValue = CalculateGroupValue(deposit, withdrawal),
                DepositFilterValue = deposit,
                WithdrawalFilterValue = withdrawal,
                PellaroEventsFilterValue = CalculateGroupValue(login, accountCreated),
                LoginFilterValue = login,
                AccountCreatedFilterValue = accountCreated
            };
        }
    }
}
