/*
 * Exposes the trader access rights for a live account, together with the extended ready-status
 * contract it inherits.
 */
namespace Mobile.Infrastructure.Server.CreateAccount
{
    using Domain.Account;
    using Domain.Application.Ready;
    using Domain.Traders;

    public interface ILiveAccountTraderAccessRightsProvider : IReadyStatusProviderExtended
    {
        TraderAccessRights TraderAccessRights { get; }
    }
}
