/*
 * Builds the popups for the stop-copying screen: one result popup chosen by the outcome of the
 * stop request, and four informational tooltips. Each popup is created through the single-state
 * popup factory from localized strings. The notifications are only created here, and the caller
 * decides how and when to show them.
 */
using Core.Container.Attributes;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.Notifications
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IStopCopyingNotificationsFactory))]
    public class StopCopyingNotificationsFactory : IStopCopyingNotificationsFactory
    {
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;

        public StopCopyingNotificationsFactory(ISingleStatePopupNotificationFactory popupNotificationFactory)
        {
            _popupNotificationFactory = popupNotificationFactory;
        }
        /// <summary>
        /// false gives an error popup and true gives an information popup. Both put the provider
        /// name into the localized template as its single format argument. For example, a name
        /// "Alpha" on success yields Copy_CopyingStopped_0_Template formatted with "Alpha".
        /// </summary>
        public IPopupNotification CreateResultNotification(bool isCopyingStoppedSuccessfully, string strategyProviderName)
        {
            if (!isCopyingStoppedSuccessfully)
            {
                return CreateErrorResultNotification(strategyProviderName);
            }

            return CreateSuccessResultNotification(strategyProviderName);
        }

        /// <summary>
        /// The tooltip methods all use the generic Info title and an information popup, and differ
        /// only in the body text.
        /// </summary>
        public IPopupNotification CreateEquityTooltipNotification()
        {
            string title = MobileStrings.Info;
            string text = MobileStrings.Copy_EquityInfoButton;

            return _popupNotificationFactory.CreateInformation(title, text);
        }

        public IPopupNotification CreatePerformanceFeeTooltipNotification()
        {
            string title = MobileStrings.Info;
            string text = MobileStrings.Copy_PerformanceFeeInfoButton;

            return _popupNotificationFactory.CreateInformation(title, text);
        }

        public IPopupNotification CreateManagementFeeTooltipNotification()
        {
            string title = MobileStrings.Info;
            string text = MobileStrings.Copy_ManagementFeeInfoButton;

            return _popupNotificationFactory.CreateInformation(title, text);
        }

        public IPopupNotification CreateDeactivateEquityStopLossTooltipNotification()
        {
            string title = MobileStrings.Info;
            string text = MobileStrings.WhenYouStopFollowingAStrategyYourEquityStopLossWillBeRemoved;

            return _popupNotificationFactory.CreateInformation(title, text);
        }

        /// <summary>
        /// Uses CreateError rather than CreateInformation, so a failed stop gets the error kind of
        /// popup while a success gets the information kind.
        /// </summary>
        private IPopupNotification CreateErrorResultNotification(string strategyProviderName)
        {
            string title = MobileStrings.Copy_CannotStopCopyingTitle;
            // string.Format throws FormatException if the localized template refers to an index
            // above 0. A null provider name is formatted as an empty string.
            string text = string.Format(MobileStrings.Copy_CannotStopCopying_0_Template, strategyProviderName);

            return _popupNotificationFactory.CreateError(title, text);
        }

        private IPopupNotification CreateSuccessResultNotification(string strategyProviderName)
        {
            string title = MobileStrings.Copy_CopyingStoppedTitle;
            string text = string.Format(MobileStrings.Copy_CopyingStopped_0_Template, strategyProviderName);

            return _popupNotificationFactory.CreateInformation(title, text);
        }
    }
}
