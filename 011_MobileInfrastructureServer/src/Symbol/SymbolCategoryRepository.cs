using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// Symbol categories by id. The server protocol here has no message that lists categories, so
    /// every id is unknown and a symbol is translated without category and asset class.
    /// </summary>
    public sealed class SymbolCategoryRepository : ISymbolCategoryRepository
    {
        public SymbolCategory GetById(long symbolCategoryId)
        {
            return null;
        }
    }
}
