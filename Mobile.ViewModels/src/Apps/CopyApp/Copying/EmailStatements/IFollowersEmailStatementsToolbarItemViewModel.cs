/*
 * Marker interface with no members, implemented by FollowersEmailStatementsToolbarItemViewModel.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public interface IFollowersEmailStatementsToolbarItemViewModel
    {
    }
}
