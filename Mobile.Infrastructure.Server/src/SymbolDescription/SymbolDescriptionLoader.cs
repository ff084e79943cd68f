/*
 * Declares a class implementing ISymbolDescriptionLoader whose body adds no members.
 */
namespace Mobile.Infrastructure.Server.SymbolDescription
{
    public class SymbolDescriptionLoader : ISymbolDescriptionLoader
    {
    }
}
