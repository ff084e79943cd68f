/*
 * Declares an asynchronous factory that builds the strategy provider context for one provider id,
 * taking invite link parameters and a cancellation token.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context
{
    public interface IStrategyProviderContextFactory
    {
        Task<IStrategyProviderContext> CreateAsync(long strategyProviderId, InviteLinkParameters inviteLinkParameters, IPublicCancellationToken cancellationToken);
    }
}
