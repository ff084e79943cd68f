/*
 * Stop-loss fill notification: supplies only its push type and the localized protection name,
 * leaving title, body and actions to ProtectionPushCreatorBase.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    public class StopLossPushCreator : ProtectionPushCreatorBase
    {
        public override string TypeValue => "STOP_LOSS_ORDER_FILLED";

        protected override string ProtectionTypeName => MobileNotificationStrings.StopLoss;
    }
}
