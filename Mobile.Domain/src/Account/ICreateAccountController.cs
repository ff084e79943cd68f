/*
 * Reports an account-creation attempt through the Started, Failed (with a CreateAccountError) and
 * Succeeded events; Cancel stops the attempt.
 */
using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.Account
{
    public interface ICreateAccountController : IReadyStatusProviderExtended
    {
        event Action Started;
        event Action<CreateAccountError> Failed;
        event Action<AccountCreatedArgs> Succeeded;

        void Cancel();
    }
}
