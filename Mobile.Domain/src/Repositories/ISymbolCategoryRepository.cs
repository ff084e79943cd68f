using Mobile.Domain.Application.Ready;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Repositories
{
    /// <summary>Ready once the server's categories are in; symbols are translated after that.</summary>
    public interface ISymbolCategoryRepository : IReadyStatusProvider
    {
        /// <summary>Null when the category is unknown.</summary>
        SymbolCategory GetById(long symbolCategoryId);
    }
}
