/*
 * Creates a trader account from parameters as a cancellable promise, and also exposes a ready
 * status through the inherited IReadyStatusProvider contract.
 */
namespace Mobile.Infrastructure.Server.CreateAccount
{
    using Domain.Account;
    using Domain.Account.Params;
    using Domain.Application.Ready;
    using Domain.Promises;
    using System.Threading;

    public interface ICreateTraderAccountService : IReadyStatusProvider
    {
        IPromise<CreateTraderAccountPromiseResult> CreateAccount(CreateAccountParameters createAccountParameters, CancellationToken cancellationToken);
    }
}
