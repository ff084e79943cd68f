/*
 * Declares fetching OAuth URLs, each as a cancellable task of GetOAuthUrlActionResult, with ready
 * status. They cover creating live or demo accounts, managing credentials and deleting the
 * account. They also cover live or demo deposits and withdrawals. GetOAuthUrl is the general form,
 * taking a base URL and whether the login is a trader login.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.User;
using Mobile.Domain.ValueSources;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.CId.Configurations
{
    public interface ICIdOAuthUrlService : Mobile.Domain.Application.Ready.IReadyStatusProvider
    {
        Task<GetOAuthUrlActionResult> GetOAuthCreateLiveAccountUrl(IPublicCancellationToken token);
        Task<GetOAuthUrlActionResult> GetOAuthCreateDemoAccountUrl(IPublicCancellationToken token);
        Task<GetOAuthUrlActionResult> GetOAuthManageCredentialsUrl(IPublicCancellationToken token);
        Task<GetOAuthUrlActionResult> GetOAuthDeleteAccountUrl(IPublicCancellationToken token);
        Task<GetOAuthUrlActionResult> GetOAuthLiveDepositUrl(IPublicCancellationToken token);
        Task<GetOAuthUrlActionResult> GetOAuthDemoDepositUrl(IPublicCancellationToken token);
        Task<GetOAuthUrlActionResult> GetOAuthDemoWithdrawalUrl(IPublicCancellationToken token);
        Task<GetOAuthUrlActionResult> GetOAuthLiveWithdrawalUrl(IPublicCancellationToken token);
        /// <summary>
        /// baseUrl is declared nullable, so an implementation must accept null here; the other
        /// calls fix the base URL themselves.
        /// </summary>
        Task<GetOAuthUrlActionResult> GetOAuthUrl(string? baseUrl, bool isTraderLogin, IPublicCancellationToken cancellationToken);
    }
}
