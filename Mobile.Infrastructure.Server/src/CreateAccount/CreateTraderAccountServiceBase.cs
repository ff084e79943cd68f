/*
 * Creates a trader account in two requests. The subclass builds the creation message, which is
 * sent through the communicator, and then the linked account list is fetched to find the new
 * account. Results reach the caller through a promise that is returned at once while the async
 * work runs. Readiness is wrapped from both the communicator and the linking service.
 */
using System.Linq;
using System.Threading;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Account.Params;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Linking;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.CreateAccount
{
    /// <summary>
    /// Sends the creation request, then reads the linked accounts and answers with the newest one of the
    /// environment and currency asked for.
    /// The creation request carries the chosen currency and leverage; the response names no account.
    /// </summary>
    public abstract class CreateTraderAccountServiceBase<TResponse> : ReadyStatusWrapper, ICreateTraderAccountService where TResponse : class
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICIdAccountLinkingService _cIdAccountLinkingService;
        /// <summary>
        /// True for live creation and false for demo; only linked accounts with the same IsLive
        /// value can be picked as the new one.
        /// </summary>
        private readonly bool _isLive;

        protected CreateTraderAccountServiceBase(ICIdCommunicator cIdCommunicator, ICIdAccountLinkingService cIdAccountLinkingService, bool isLive)
            : base(cIdCommunicator, cIdAccountLinkingService)
        {
            _cIdCommunicator = cIdCommunicator;
            _cIdAccountLinkingService = cIdAccountLinkingService;
            _isLive = isLive;
        }

        public IPromise<CreateTraderAccountPromiseResult> CreateAccount(CreateAccountParameters createAccountParameters, CancellationToken cancellationToken)
        {
            var promise = new Promise<CreateTraderAccountPromiseResult>(cancellationToken);
            // Not awaited: the promise is returned at once and completed later by the async
            // method.
            CreateAccountAsync(promise, createAccountParameters, new PublicCancellationToken(cancellationToken));
            return promise;
        }

        protected abstract object CreateRequest(CreateAccountParameters createAccountParameters);

        private async void CreateAccountAsync(Promise<CreateTraderAccountPromiseResult> promise, CreateAccountParameters parameters, IPublicCancellationToken cancellationToken)
        {
            var created = await _cIdCommunicator.SendRequestAsTask<TResponse>(CreateRequest(parameters), cancellationToken).HandleCancellation();
            // A null response or a cancelled token ends the work without completing the promise.
            if (created == null || cancellationToken.IsCanceled)
                return;

            if (!created.Succeed)
            {
                // A server refusal carries its own error when it has one, or a generic one
                // otherwise.
                promise.RaiseCompleted(CreateTraderAccountPromiseResult.Fail(created.Error ?? new Error("Trader account was not created")));
                return;
            }

            var linkedAccounts = await _cIdAccountLinkingService.GetListAsync(false, cancellationToken).HandleCancellation();
            if (linkedAccounts == null || cancellationToken.IsCanceled)
                return;

            // Currency is compared with ==, so the match is ordinal and case-sensitive. Among
            // matches the latest UtcCreateTimestamp wins: for example, USD demo accounts made at
            // 10:00 and 10:05 give the 10:05 one.
            var account = linkedAccounts.Accounts
                .Where(a => a.IsLive == _isLive && a.DepositCurrency == parameters.Currency)
                .OrderByDescending(a => a.UtcCreateTimestamp)
                .FirstOrDefault();

            // When nothing matches, the list's own error is preferred over the generic not-found
            // error.
            promise.RaiseCompleted(account != null
                ? CreateTraderAccountPromiseResult.SuccessResult(account.TraderToken, account)
                : CreateTraderAccountPromiseResult.Fail(linkedAccounts.Error ?? new Error("Created trader account was not found")));
        }
    }
}
