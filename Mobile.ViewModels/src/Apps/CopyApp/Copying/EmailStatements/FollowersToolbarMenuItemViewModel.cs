/*
 * Empty class implementing IFollowersToolbarMenuItemViewModel, with no members of its own.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public class FollowersToolbarMenuItemViewModel : IFollowersToolbarMenuItemViewModel
    {
    }
}
