/*
 * A popup announcing that the equity stop loss of a follower's strategy was triggered. The caption
 * and description are fixed once in the constructor from the follower's strategy provider name, so
 * later changes to the follower do not change the text. The popup is created with a fixed state
 * passed to the base class.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.Notifications
{
    public class EquityStopLossTriggeredNotification
        : SingleStatePopupNotificationBase, IEquityStopLossTriggeredNotification
    {
        public EquityStopLossTriggeredNotification(IFollower follower, IPopupNotificationService popupNotificationService)
            : base(popupNotificationService, PopupNotificationState.Four)
        {
            // Read once here, and both texts below are built from this value.
            string strategyProviderName = follower.GetStrategyProviderName();

            Caption =
                MobileStrings.EquityStopLossTriggered;

            Description =
                string.Format(MobileStrings.TheEquityStopLossFor__0__StrategyWasTriggered, strategyProviderName);
        }

        public override string Caption { get; }

        public override string Description { get; }
    }
}
