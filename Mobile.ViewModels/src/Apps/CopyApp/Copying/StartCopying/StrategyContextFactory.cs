/*
 * Two container-exported factories: one returns a fresh StrategyContext on each call, and the
 * other builds an item provider for a single strategy provider id over the filtered repository.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    [Export(InstanceKind.PerInstance, typeof(IStrategyContextFactory))]
    public class StrategyContextFactory : IStrategyContextFactory
    {
        public IStrategyContext Create()
        {
            // Each call returns a new context with no provider set. Nothing here keeps a
            // reference, so disposal is left to the caller.
            return new StrategyContext();
        }
    }

    [Export(InstanceKind.PerInstance, typeof(IStrategyProviderItemProviderFactory))]
    public class StrategyProviderItemProviderFactory : IStrategyProviderItemProviderFactory
    {
        private readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;

        public StrategyProviderItemProviderFactory(IFilteredStrategyProviderRepository filteredStrategyProviderRepository)
        {
            _filteredStrategyProviderRepository = filteredStrategyProviderRepository;
        }

        /// <summary>
        /// Every provider this factory creates shares the same repository instance.
        /// </summary>
        public IRepositoryItemProvider<IStrategyProvider> Create(long itemId) =>
            new RepositoryItemProvider<IStrategyProvider>(itemId, _filteredStrategyProviderRepository);
    }
}
