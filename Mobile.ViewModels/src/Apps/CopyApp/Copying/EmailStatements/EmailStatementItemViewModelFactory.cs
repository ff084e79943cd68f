/*
 * Builds one email statement row view model per follower. Each row is paired with the linked
 * account that has the same trader login and plant, and it gets the shared statement service and
 * command factory.
 */
using System.Linq;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories.Account;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public class EmailStatementItemViewModelFactory : IEmailStatementItemViewModelFactory
    {
        private readonly IAccountsFromAllBrokersRepository _accountsRepository;
        private readonly IEmailStatementService _emailStatementService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public EmailStatementItemViewModelFactory(IAccountsFromAllBrokersRepository accountsRepository,
                                                  IEmailStatementService emailStatementService,
                                                  IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _accountsRepository = accountsRepository;
            _emailStatementService = emailStatementService;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        public IEmailStatementItemViewModel Create(IFollower follower)
        {
            // Both TraderLogin and PlantId must match. With no match, account is null; with
            // several matches, the first one in AllLinkedAccounts is used.
            var account = _accountsRepository.AllLinkedAccounts.FirstOrDefault(a => a.TraderLogin == follower.TraderLogin && a.PlantId == follower.PlantId);
            return new EmailStatementItemViewModel(follower, account, _emailStatementService, _mobileRelayCommandFactory);
        }
    }
}
