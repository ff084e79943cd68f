/*
 * Declares SymbolStatusOptimizedValueSourceFactory; its interface has no members to implement.
 */
namespace Mobile.Domain.Symbols.SymbolStatus
{
    public class SymbolStatusOptimizedValueSourceFactory : ISymbolStatusOptimizedValueSourceFactory
    {
    }
}
