/*
 * Builds a titled checkbox tree group from a follower collection of the type exposed by the
 * started and stopped follower repositories.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public interface IEmailStatementsGroupViewModelFactory
    {
        ICheckBoxTreeGroupViewModel Create(string title, IRepositoryItems<IFollower> followers);
    }
}
