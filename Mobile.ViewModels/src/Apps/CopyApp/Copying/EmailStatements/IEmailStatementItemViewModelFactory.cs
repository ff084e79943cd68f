/*
 * Creates one email statement item view model per follower.
 */
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public interface IEmailStatementItemViewModelFactory
    {
        IEmailStatementItemViewModel Create(IFollower follower);
    }
}
