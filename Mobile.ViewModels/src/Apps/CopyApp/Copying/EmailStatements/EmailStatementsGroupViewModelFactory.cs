/*
 * Creates a checkbox group from a title and a follower collection, turning each follower into a
 * row through the item factory.
 */
using System.Linq;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public class EmailStatementsGroupViewModelFactory : IEmailStatementsGroupViewModelFactory
    {
        private readonly IEmailStatementItemViewModelFactory _itemViewModelFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public EmailStatementsGroupViewModelFactory(IEmailStatementItemViewModelFactory itemViewModelFactory,
                                                    IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _itemViewModelFactory = itemViewModelFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        public ICheckBoxTreeGroupViewModel Create(string title, IRepositoryItems<IFollower> followers)
        {
            // ToArray takes a snapshot, so the group's rows are fixed when it is created; later
            // changes to followers add or remove no rows.
            return new EmailStatementsGroupViewModel(title, followers.Select(_itemViewModelFactory.Create).ToArray(), _mobileRelayCommandFactory);
        }
    }
}
