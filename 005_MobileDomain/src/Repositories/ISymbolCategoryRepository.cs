using Mobile.Domain.Symbols;

namespace Mobile.Domain.Repositories
{
    public interface ISymbolCategoryRepository
    {
        /// <summary>Null when the category is unknown.</summary>
        SymbolCategory GetById(long symbolCategoryId);
    }
}
