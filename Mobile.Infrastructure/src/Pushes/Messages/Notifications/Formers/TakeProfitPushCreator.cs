/*
 * Take-profit fill notification: supplies only its push type and the localized protection name;
 * ProtectionPushCreatorBase builds the rest.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    public class TakeProfitPushCreator : ProtectionPushCreatorBase
    {
        public override string TypeValue => "TAKE_PROFIT_ORDER_FILLED";

        protected override string ProtectionTypeName => MobileNotificationStrings.TakeProfit;
    }
}
