/*
 * Declares fetching CId account-management URLs, each as a cancellable task of GetUrlActionResult.
 * They cover credentials, Pellaro, sessions and notifications, plus deposits and withdrawals on
 * live and demo accounts. Unlike ICIdOAuthUrlService, it reports no readiness and has no general
 * form taking a base URL.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.GuiSettings.Model.FundsManagement;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.User;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.CId.Configurations
{
    public interface ICIdUrlService
    {
        Task<GetUrlActionResult> GetManageCredentialsUrl(IPublicCancellationToken publicCancellationToken);
        Task<GetUrlActionResult> GetManagePellaroUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetManageSessionUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetNotificationsUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetLiveDepositUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetLiveWithdrawalUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetDemoDepositUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetDemoWithdrawalUrl(IPublicCancellationToken token);
    }
}
