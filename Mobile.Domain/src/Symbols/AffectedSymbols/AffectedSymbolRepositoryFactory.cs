/*
 * Implements an interface with no members using an empty class.
 */
namespace Mobile.Domain.Symbols.AffectedSymbols
{
    public class AffectedSymbolRepositoryFactory : IAffectedSymbolRepositoryFactory
    {
    }
}
