/*
 * A chat message from a broker that adds the broker name and a troubleshooting click command.
 */
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IBrokerChatMessageViewModel : IChatMessageViewModel
    {
        string BrokerName { get; }
        ITroubleshootingClickCommand TroubleshootingClickCommand { get; }
    }
}
