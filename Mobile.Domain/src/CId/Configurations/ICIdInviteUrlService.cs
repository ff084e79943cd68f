/*
 * Declares fetching invite URLs for settings, for partner invites and for invited traders, each as
 * a task of GetUrlActionResult, with ready status alongside. Every call is asynchronous and takes
 * a public cancellation token, so a caller can abandon a fetch.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.User;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.CId.Configurations
{
    public interface ICIdInviteUrlService : IReadyStatusProvider
    {
        Task<GetUrlActionResult> GetInviteSettingsUrl(IPublicCancellationToken cancellationToken);
        Task<GetUrlActionResult> GetInvitePartnerUrl(IPublicCancellationToken cancellationToken);
        Task<GetUrlActionResult> GetInvitedTradersUrl(IPublicCancellationToken cancellationToken);
    }
}
