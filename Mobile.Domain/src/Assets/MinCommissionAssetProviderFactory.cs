/*
 * Creates one min-commission asset provider per symbol context, all sharing the single injected
 * asset repository.
 */
using Core.Container.Attributes;
using Core.Tools.Instrumentation;
using Mobile.Domain.Context;
using Mobile.Domain.Repositories.Assets;

namespace Mobile.Domain.Assets
{
    [Export(typeof(IMinCommissionAssetProviderFactory))]
    public class MinCommissionAssetProviderFactory : IMinCommissionAssetProviderFactory
    {
        private readonly IAssetRepository _assetRepository;

        public MinCommissionAssetProviderFactory(IAssetRepository assetRepository)
        {
            _assetRepository = assetRepository;
        }

        public IMinCommissionAssetProvider Create(ISymbolContext symbolContext)
        {
            // TestTools.Assert checks the symbol context before it is handed on, because the
            // provider reads symbolContext.Value in its constructor.
            TestTools.Assert(symbolContext != null, "symbolContext is null");

            return new MinCommissionAssetProvider(symbolContext, _assetRepository);
        }
    }
}
