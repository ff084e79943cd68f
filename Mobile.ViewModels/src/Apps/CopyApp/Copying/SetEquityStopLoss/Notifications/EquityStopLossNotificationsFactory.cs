/*
 * Turns the outcome of setting an equity stop loss into a popup notification. The two success
 * codes produce information popups and the two failure codes produce error popups. Every popup
 * names the strategy provider. Only the success popup includes the threshold amount, formatted
 * using the currency's digit count and a group separator and followed by the deposit currency, so
 * depositCurrency and currencyDigits matter only for that case.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Instrumentation.Formatting;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.Notifications
{
    [Export(InstanceKind.SingleInstance, "Copy", typeof(IEquityStopLossNotificationsFactory))]
    public class EquityStopLossNotificationsFactory
        : IEquityStopLossNotificationsFactory
    {
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;

        public EquityStopLossNotificationsFactory(
            ISingleStatePopupNotificationFactory popupNotificationFactory)
        {
            _popupNotificationFactory = popupNotificationFactory;
        }

        public IPopupNotification CreateResultNotification(SetEquityThresholdResult setEquityThresholdResult, string strategyProviderName, string depositCurrency, int currencyDigits)
        {
            IPopupNotification notification;

            // Each handled code maps to exactly one builder. Any other value, including a code
            // added later, falls through to the exception below, so a new code needs its own case
            // here.
            switch (setEquityThresholdResult.Code)
            {
                case SetEquityThresholdResultCode.Success:
                    notification = CreateEquityStopLossUpdatedNotification(setEquityThresholdResult, strategyProviderName, depositCurrency, currencyDigits);
                    break;

                case SetEquityThresholdResultCode.SuccessfullyRemoved:
                    notification = CreateEquityStopLossRemovedNotification(strategyProviderName);
                    break;

                case SetEquityThresholdResultCode.InvalidThresholdLevel:
                    notification = CreateInvalidEquityThresholdNotification(strategyProviderName);
                    break;

                case SetEquityThresholdResultCode.CantSetEquityStopLoss:
                    notification = CreateCantSetEquityStopLossNotification(strategyProviderName);
                    break;

                default:
                    // The exception carries the unhandled code as its actual value and an empty
                    // message.
                    throw new ArgumentOutOfRangeException(nameof(SetEquityThresholdResultCode), setEquityThresholdResult.Code, string.Empty);
            }

            return notification;
        }

        /// <summary>
        /// Shares its title with the invalid-threshold popup, and the two differ only in the
        /// description text.
        /// </summary>
        private IPopupNotification CreateCantSetEquityStopLossNotification(string strategyProviderName)
        {
            string title = MobileStrings.EquityStopLossNotSet;
            string description = string.Format(MobileStrings.FailedToSetTheEquityStopLossFor_0_StrategyUnknownError, strategyProviderName);

            // Failure outcomes use the error style, while the success and removal outcomes use the
            // information style.
            return _popupNotificationFactory.CreateError(title, description);
        }

        private IPopupNotification CreateInvalidEquityThresholdNotification(string strategyProviderName)
        {
            string title = MobileStrings.EquityStopLossNotSet;
            string description = string.Format(MobileStrings.ESLStrings_FailedToSetTheEquityStopLossFor_0_StrategyInvalidThresholdLevel, strategyProviderName);

            return _popupNotificationFactory.CreateError(title, description);
        }

        private IPopupNotification CreateEquityStopLossRemovedNotification(string strategyProviderName)
        {
            string title = MobileStrings.EquityStopLossRemoved;
            // Unlike the success popup, the removal text names only the strategy provider and
            // carries no amount.
            string description = string.Format(MobileStrings.ESLStrings_EquityStopLossFor_0_StrategySuccessfullyRemoved, strategyProviderName);

            return _popupNotificationFactory.CreateInformation(title, description);
        }

        private IPopupNotification CreateEquityStopLossUpdatedNotification(SetEquityThresholdResult setEquityThresholdResult, string strategyProviderName, string depositCurrency, int currencyDigits)
        {
            string title = MobileStrings.EquityStopLossSet;
            // Format arguments: {0} is the strategy provider name, {1} is the new threshold
            // formatted with currencyDigits as precision and with group separators, and {2} is the
            // deposit currency.
            string description = string.Format(MobileStrings.EquityStopLossFor_0_StrategySetAtTheLevelOf_1_2,
                strategyProviderName,
                setEquityThresholdResult.EquityThreshold.NotNull().FormatMoneyWithPrecisionAndGroupSeparator(currencyDigits),
                depositCurrency);

            return _popupNotificationFactory.CreateInformation(title, description);
        }
    }
}
