using System.Linq;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// Symbol categories by id. The server protocol here has no message that lists categories; the category id a
    /// symbol carries names one of the asset classes of the asset class list, so each asset class stands as its own
    /// category. An id that names none gives no category (the symbol is translated without category and asset class).
    /// </summary>
    public sealed class SymbolCategoryRepository : ISymbolCategoryRepository
    {
        private readonly IAssetClassRepository _assetClassRepository;

        public SymbolCategoryRepository(IAssetClassRepository assetClassRepository)
        {
            _assetClassRepository = assetClassRepository;
        }

        public SymbolCategory GetById(long symbolCategoryId)
        {
            var assetClass = _assetClassRepository.AssetClasses.FirstOrDefault(candidate => candidate.Id == symbolCategoryId);
            return assetClass == null ? null : new SymbolCategory(symbolCategoryId, assetClass);
        }
    }
}
