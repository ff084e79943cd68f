/*
 * Margin call push for MARGIN_LEVEL_THRESHOLD_3; formatting comes from MarginCallPushCreatorBase.
 */
namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    public class MarginCall3PushCreator : MarginCallPushCreatorBase
    {
        public override string TypeValue => "MARGIN_LEVEL_THRESHOLD_3";
    }
}
