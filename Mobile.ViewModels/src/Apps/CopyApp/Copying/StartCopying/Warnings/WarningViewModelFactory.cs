/*
 * Turns start-copy rule kinds into warning view models, pairing each kind's localized text from
 * GetMessage in the base class with an optional tooltip command. Rule-based warnings go through
 * Create, which fetches the message first and then decides whether to attach a command. The
 * positions-open and equity stop loss warnings are built directly, with no rule kind. Tooltip
 * commands wrap a lambda that builds a notification and shows it with lowest priority, so the
 * notification is created each time the command runs rather than when the warning is built. The
 * factory's only state is its injected services, which every warning it creates shares.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Notifications;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Formatting;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings
{
    /// <summary>
    /// Per-instance export. Every method returns a new view model, and the caller must dispose it.
    /// </summary>
    [Export(InstanceKind.PerInstance, @"Copy", typeof(IWarningViewModelFactory))]
    public class WarningViewModelFactory : WarningViewModelFactoryBase, IWarningViewModelFactory
    {
        /// <summary>
        /// Never called by the factory itself; it is handed unchanged to each equity stop loss
        /// warning.
        /// </summary>
        private readonly IEquityStopLossValueSourceFactory _equityStopLossValueSourceFactory;

        /// <summary>
        /// Builds the tooltip commands for the leverage and positions-open warnings, and is also
        /// passed on to the equity stop loss warning.
        /// </summary>
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        /// <summary>
        /// Only forwarded to the equity stop loss warning, which is the sole warning here that
        /// formats money.
        /// </summary>
        private readonly IMoneyFormatter _moneyFormatter;

        /// <summary>
        /// Used only inside command lambdas and by the equity stop loss warning, so notifications
        /// are created on demand.
        /// </summary>
        private readonly IStartCopyingNotificationsFactory _startCopyingNotificationsFactory;

        public WarningViewModelFactory(
            IStartCopyingNotificationsFactory startCopyingNotificationsFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IMoneyFormatter moneyFormatter,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IEquityStopLossValueSourceFactory equityStopLossValueSourceFactory)
        {
            // Each dependency is stored exactly as received.
            _startCopyingNotificationsFactory = startCopyingNotificationsFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _moneyFormatter = moneyFormatter;
            _equityStopLossValueSourceFactory = equityStopLossValueSourceFactory;
        }

        /// <summary>
        /// Warnings derived from rules are always created as non-errors here.
        /// </summary>
        public IWarningViewModel CreateWarningViewModel(StartCopyRuleKind startCopyRuleKind)
        {
            // For example, a warning-level report for AppIsActive gives a WarningViewModel with
            // the CopyFollowingPendingStoppedErrorMessage text, isError false and no command.
            return Create(startCopyRuleKind, false);
        }

        /// <summary>
        /// Always carries a tooltip command that shows the positions-open notification.
        /// </summary>
        public IWarningViewModel CreatePositionsWillImmediatelyOpenWarningViewModel()
        {
            // The lambda captures the notifications factory, so each execution creates and shows a
            // new notification instead of reusing one built here.
            var commad = _mobileRelayCommandFactory.Create(
                () =>
                {
                    var notification = _startCopyingNotificationsFactory.CreatePositionsWillImmediatelyOpenNotification();
                    notification.ShowWithLowestPriority();
                });
            // The text comes straight from MobileStrings instead of GetMessage, because this
            // warning has no StartCopyRuleKind.
            return new WarningViewModel(MobileStrings.Copy_AllTheOpenPositionsOfTheStrategyWillBeImmediatelyOpened, false, commad);
        }

        /// <summary>
        /// The returned view model creates its own value source from the given provider and
        /// releases it only when disposed.
        /// </summary>
        public IWarningViewModel CreateEquityStopLossWillBeAppliedWarning(ISelectedAccountProvider selectedAccountProvider)
        {
            // Each call builds a separate instance around the shared formatter and factories, so
            // every rebuild of a warnings list gets fresh equity stop loss state.
            return new EquityStopLossWillBeAppliedWarningViewModel(
                _startCopyingNotificationsFactory,
                _moneyFormatter,
                selectedAccountProvider,
                _equityStopLossValueSourceFactory,
                _mobileRelayCommandFactory);
        }

        /// <summary>
        /// GetMessage runs first, so a kind missing from its switch throws there before this switch
        /// is reached. A new StartCopyRuleKind needs a case in both switches.
        /// </summary>
        private IWarningViewModel Create(StartCopyRuleKind startCopyRuleKind, bool isError)
        {
            // The message is resolved before any branch is chosen, so every non-throwing case
            // below already has its text.
            var message = GetMessage(startCopyRuleKind);

            // A kind can be mapped by GetMessage but not listed here.
            // SelectedAccountAlreadyCopiesThisStrategyProvider is one: GetMessage returns the
            // already-copying text for it, and then this switch's default branch throws.
            switch (startCopyRuleKind)
            {
                // Every kind in this group gets only text and the error flag, with no command
                // attached.
                case StartCopyRuleKind.AppIsActive:
                case StartCopyRuleKind.CopyFollowingIsEnabled:
                case StartCopyRuleKind.IsFollowingOwnCopyingStrategy:
                case StartCopyRuleKind.BrokerIsNotGuestMember:
                case StartCopyRuleKind.BrokerServiceIsActive:
                case StartCopyRuleKind.BrokerIsNotDemoMember:
                case StartCopyRuleKind.IsNotTryingToCopyStrategyOfOtherBrokerIfOwnBrokerIsIsolated:
                case StartCopyRuleKind.IsNotTryingToCopyStrategyOfIsolatedBroker:
                case StartCopyRuleKind.IsNotTryingToCopyStrategyNotStartedYet:
                case StartCopyRuleKind.AccountMarkingTypeIsNotNetted:
                case StartCopyRuleKind.AccountTypeIsNotDemo:
                case StartCopyRuleKind.AccountNotInFollowingPendingStopped:
                    return new WarningViewModel(message, isError);
                // Only the leverage mismatch warning gets a tooltip, which opens an explanatory
                // notification.
                case StartCopyRuleKind.AccountLeverageIsNotLessThanTheLeverageOfCopiedStrategy:
                    // A new command is created for each warning instance, and the notification is
                    // built only when that command executes.
                    var commandAction = _mobileRelayCommandFactory.Create(
                        () =>
                        {
                            var notification = _startCopyingNotificationsFactory.CreateLeveragesMismatchNotification();
                            notification.ShowWithLowestPriority();
                        });
                    // The three-argument constructor attaches the command, unlike the plain
                    // warnings above.
                    return new WarningViewModel(message, isError, commandAction);
                default:
                    // Unlisted kinds throw instead of producing a warning with no defined
                    // behaviour.
                    throw new ArgumentOutOfRangeException(nameof(startCopyRuleKind), startCopyRuleKind, null);
            }
        }
    }

    /// <summary>
    /// Maps each rule kind to its localized text, taken from MobileStrings on every call.
    /// </summary>
    public class WarningViewModelFactoryBase
    {
        /// <summary>
        /// Each case assigns message exactly once and breaks, and the default branch throws, so
        /// message is always set by the time it is returned.
        /// </summary>
        public string GetMessage(StartCopyRuleKind startCopyRuleKind)
        {
            string message;
            switch (startCopyRuleKind)
            {
                case StartCopyRuleKind.CopyFollowingIsEnabled:
                    message = MobileStrings.Copy_CopyTradingIsDisabledForYourAccountPleaseContactYourBrokerToGetFullAccessToMiriNexCopyFeatures;
                    break;
                case StartCopyRuleKind.IsFollowingOwnCopyingStrategy:
                // Two kinds share one text, so an own-strategy rule and an account that already
                // copies the provider show the same message.
                case StartCopyRuleKind.SelectedAccountAlreadyCopiesThisStrategyProvider:
                    message = MobileStrings.Copy_YouAreAlreadyCopyingThisStrategy;
                    break;
                case StartCopyRuleKind.BrokerIsNotGuestMember:
                    message = MobileStrings.Copy_YouCannotCopyAnyStrategiesBecauseYourBrokerIsAGuestMemberBroker;
                    break;
                case StartCopyRuleKind.BrokerServiceIsActive:
                    message = MobileStrings.Copy_YouCannotCopyAnyStrategiesBecauseTheBrokerServiceIsInactive;
                    break;
                case StartCopyRuleKind.BrokerIsNotDemoMember:
                    message = MobileStrings.Copy_YouCanOnlyCopyFreeStrategiesBecauseYourBrokerIsADemoMemberBroker;
                    break;
                case StartCopyRuleKind.IsNotTryingToCopyStrategyOfOtherBrokerIfOwnBrokerIsIsolated:
                    message = MobileStrings.Copy_YouAreNotAllowedToCopyStrategiesThatBelongToStrategyProvidersOfOtherBrokersBecauseYourBrokerIsAnIsolatedMemberBroker;
                    break;
                case StartCopyRuleKind.IsNotTryingToCopyStrategyOfIsolatedBroker:
                    message = MobileStrings.Copy_TheStrategyYouAreTryingToCopyBelongsToAnIsolatedMemberBroker;
                    break;
                case StartCopyRuleKind.IsNotTryingToCopyStrategyNotStartedYet:
                    message = MobileStrings.Copy_YouAreNotAllowedToCopyStrategyThatAreNotStartedYet;
                    break;
                case StartCopyRuleKind.AccountLeverageIsNotLessThanTheLeverageOfCopiedStrategy:
                    message = MobileStrings.Copy_YourLeverageIsLessThanTheStrategyProvidersLeverage;
                    break;
                case StartCopyRuleKind.AccountMarkingTypeIsNotNetted:
                    message = MobileStrings.Copy_NettedOrSpreadBettingAccountsAreNotAllowed;
                    break;
                case StartCopyRuleKind.AccountTypeIsNotDemo:
                    message = MobileStrings.OnlyLiveAccountsCanCopyThisStrategy;
                    break;
                case StartCopyRuleKind.AccountNotInFollowingPendingStopped:
                    message = MobileStrings.FollowingIsNotAllowedForThisAccountPleaseContactYourBroker;
                    break;
                case StartCopyRuleKind.AppIsActive:
                    message = MobileStrings.CopyFollowingPendingStoppedErrorMessage;
                    break;
                default:
                    // Any kind without a case throws ArgumentOutOfRangeException, which also makes
                    // the factory's Create fail for that kind.
                    throw new ArgumentOutOfRangeException(nameof(startCopyRuleKind), startCopyRuleKind, null);
            }

            // Reached only after a listed case has assigned the text.
            return message;
        }
    }
}
