/*
 * Marker interface that adds no members to IChatMessageViewModel.
 */
namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface ITraderChatMessageViewModel : IChatMessageViewModel
    {
    }
}
