/*
 * Looks up a follower's parent among the copy accounts by asking the parent account checking
 * service about each account in turn. Readiness mirrors the copy accounts repository.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    /// <summary>
    /// Finds the copy account a follower copies from. Ready together with the copy accounts.
    /// </summary>
    [Export(InstanceKind.Singleton, "Copy", typeof(IParentAccountsRepository))]
    public class ParentAccountsRepository : ReadyStatusProviderBase, IParentAccountsRepository, IDisposable
    {
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;

        public ParentAccountsRepository(ICopyAccountsRepository copyAccountsRepository,
            IParentAccountCheckingService parentAccountCheckingService)
        {
            _copyAccountsRepository = copyAccountsRepository;
            _parentAccountCheckingService = parentAccountCheckingService;
            _copyAccountsRepository.IsReadyChanged += UpdateIsReady;
            // Initial copy of readiness; later changes arrive through IsReadyChanged.
            UpdateIsReady();
        }

        /// <summary>Null while the follower's parent is unknown or not among the copy accounts.</summary>
        public ICIdTraderAccount FindParentAccount(IFollower follower)
        {
            // Gives the first account the checking service accepts, in collection order, so if
            // several match only the first is ever returned. The lookup does not wait for IsReady.
            return _copyAccountsRepository.Accounts
                .FirstOrDefault(account => _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, follower));
        }

        public void Dispose()
        {
            _copyAccountsRepository.IsReadyChanged -= UpdateIsReady;
        }

        private void UpdateIsReady()
        {
            IsReady = _copyAccountsRepository.IsReady;
        }
    }
}
