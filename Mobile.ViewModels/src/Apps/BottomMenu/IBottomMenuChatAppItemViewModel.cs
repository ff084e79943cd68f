/*
 * Marker interface for the chat entry; it adds no members.
 */
namespace Mobile.ViewModels.Apps.BottomMenu
{
    public interface IBottomMenuChatAppItemViewModel : IBottomMenuItemViewModel
    {
    }
}
