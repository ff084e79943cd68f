using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    /// <summary>
    /// The default linked account of either environment is created in US dollars.
    /// </summary>
    public class CreateDefaultLinkedAccountParamsProvider : ReadyStatusProviderBase, ICreateDefaultLinkedAccountParamsProvider
    {
        private const string DefaultCurrency = "USD";

        public CreateDefaultLinkedAccountParamsProvider()
        {
            IsReady = true;
        }

        public CreateDefaultLinkedAccountParams CreateForAccountType(EnvironmentType environmentType)
        {
            return new CreateDefaultLinkedAccountParams(DefaultCurrency);
        }
    }
}
