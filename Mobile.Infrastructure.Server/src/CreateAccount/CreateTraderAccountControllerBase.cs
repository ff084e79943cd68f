/*
 * Drives one account creation through a creation service: it checks readiness, raises Started,
 * then maps the service promise to Succeeded or Failed. Its readiness is that of the service,
 * passed to the wrapper base.
 */
using System;
using System.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Account.Params;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.CreateAccount
{
    /// <summary>
    /// Runs one creation at a time: a new Create or Cancel abandons the one in flight.
    /// </summary>
    public abstract class CreateTraderAccountControllerBase : ReadyStatusWrapper, ICreateAccountController
    {
        private readonly ICreateTraderAccountService _createTraderAccountService;
        private CancellationTokenSource _cancellationTokenSource;

        protected CreateTraderAccountControllerBase(ICreateTraderAccountService createTraderAccountService) : base(createTraderAccountService)
        {
            _createTraderAccountService = createTraderAccountService;
        }

        public event Action Started;
        public event Action<CreateAccountError> Failed;
        public event Action<AccountCreatedArgs> Succeeded;

        public void Cancel()
        {
            // Only the source is cancelled and dropped; this method raises no event for the
            // abandoned creation.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = null;
        }

        protected void Create(CreateAccountParameters parameters, AccountCreationReason reason)
        {
            Cancel();
            // When the service is not ready the call fails at once, before Started, so listeners
            // see Failed without a preceding Started.
            if (!_createTraderAccountService.IsReady)
            {
                Failed?.Invoke(CreateAccountError.ConnectionIsNotEstablished);
                return;
            }

            _cancellationTokenSource = new CancellationTokenSource();
            Started?.Invoke();
            _createTraderAccountService.CreateAccount(parameters, _cancellationTokenSource.Token)
                .OnSuccess(result => Succeeded?.Invoke(new AccountCreatedArgs(result.ICIdTraderAccount, reason)))
                .OnFailure(result => Failed?.Invoke(_createTraderAccountService.IsReady ? CreateAccountError.Other : CreateAccountError.ConnectionIsNotEstablished));
        }
    }
}
