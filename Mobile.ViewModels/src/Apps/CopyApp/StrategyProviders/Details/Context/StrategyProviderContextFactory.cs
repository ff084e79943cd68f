/*
 * Registered as a singleton under the "Copy" key. It waits for the filtered repository to be
 * ready, fetches the provider by id, attaches the invite link parameters, and wraps the provider
 * in a StrategyProviderContext. It returns null when the result is null, failed, or has no value.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using System.Threading.Tasks;


namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IStrategyProviderContextFactory))]
    public class StrategyProviderContextFactory : IStrategyProviderContextFactory
    {
        private readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;

        public StrategyProviderContextFactory(IFilteredStrategyProviderRepository filteredStrategyProviderRepository)
        {
            _filteredStrategyProviderRepository = filteredStrategyProviderRepository;
        }

        #region IStrategyProviderContextFactory Members

        public async Task<IStrategyProviderContext> CreateAsync(long strategyProviderId, InviteLinkParameters inviteLinkParameters, IPublicCancellationToken cancellationToken)
        {
            // The lookup runs only after readiness, so it reads a ready repository rather than one
            // still loading.
            await _filteredStrategyProviderRepository.ReadyAsync(cancellationToken);
            var result = await _filteredStrategyProviderRepository.GetStrategyProviderOrNullAsync(strategyProviderId, cancellationToken.SystemThreadingToken);
            if (result == null || !result.IsSuccess || result.Value == null)
                return null;


            // The parameters are set before the context is built, so the context's refresh can
            // copy them onto later provider instances.
            result.Value.InviteLinkParameters = inviteLinkParameters;

            var context = new StrategyProviderContext(result.Value, _filteredStrategyProviderRepository);
			return context;
        }

        #endregion
    }
}
