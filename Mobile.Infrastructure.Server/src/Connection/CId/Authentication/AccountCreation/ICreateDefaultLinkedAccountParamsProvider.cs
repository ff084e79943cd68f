/*
 * Builds default linked-account creation parameters for an environment type, and reports readiness
 * through IReadyStatusProvider.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public interface ICreateDefaultLinkedAccountParamsProvider : IReadyStatusProvider
    {
        CreateDefaultLinkedAccountParams CreateForAccountType(EnvironmentType environmentType);
    }
}
