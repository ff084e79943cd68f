/*
 * Declares SymbolStatusFactory; its interface has no members to implement.
 */
namespace Mobile.Domain.Symbols.SymbolStatus.Factories
{
    public class SymbolStatusFactory : ISymbolStatusFactory
    {
    }
}
