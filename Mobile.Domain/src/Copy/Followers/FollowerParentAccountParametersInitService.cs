using System.Linq;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Domain.Copy.Followers
{
    /// <summary>
    /// Finds the follower's copying account among the linked accounts and, when it has a parent account that is
    /// linked too, stores that parent's plant, environment and login on the follower. Otherwise the follower
    /// is left as it is.
    /// </summary>
    public class FollowerParentAccountParametersInitService : IFollowerParentAccountParametersInitService
    {
        private readonly ILoginableLinkedAccountRepository _accountRepository;

        public FollowerParentAccountParametersInitService(ILoginableLinkedAccountRepository accountRepository)
        {
            _accountRepository = accountRepository;
        }

        public void TryInitParentAccountParameters(IFollower follower)
        {
            if (!_accountRepository.IsReady)
                return;

            var account = _accountRepository.FindTraderAccount(follower.TraderLogin, follower.Environment, follower.PlantId);
            var parentId = account?.ParentAccountId;
            if (parentId == null)
                return;

            var parent = _accountRepository.Accounts.FirstOrDefault(a => a.PellaroTraderAccountId == parentId.Value);
            if (parent != null)
                follower.ParentAccountParameters = new ParentAccountParameters(parent.PlantId, parent.Environment, parent.TraderLogin);
        }
    }
}
