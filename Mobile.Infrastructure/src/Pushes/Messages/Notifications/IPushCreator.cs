/*
 * Builds push content for the type named by TypeValue, reading variable parts from an IPushParser.
 */
namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
    public interface IPushCreator
    {
        string TypeValue { get; }
        bool ShowForSelectedAccount { get; }

        string GetMessageTitle(IPushParser parser);
        string GetMessageBody(IPushParser parser);
        string GetShortBrokerTitle(IPushParser parser);

        /// <summary>
        /// Action titles take no parser, so unlike action links they cannot depend on the payload.
        /// </summary>
        string GetFirstActionTitle();
        string GetFirstActionLink(IPushParser parser);

        string GetSecondActionTitle();
        string GetSecondActionLink(IPushParser parser);

        string GetDefaultLink(IPushParser parser);
    }
}
