/*
 * Empty class implementing IFollowersEmailStatementsToolbarItemViewModel, with no members.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public class FollowersEmailStatementsToolbarItemViewModel : IFollowersEmailStatementsToolbarItemViewModel
    {
    }
}
