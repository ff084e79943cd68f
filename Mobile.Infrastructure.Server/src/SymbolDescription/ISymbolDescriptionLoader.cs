/*
 * Declares the ISymbolDescriptionLoader interface, which has no members.
 */
namespace Mobile.Infrastructure.Server.SymbolDescription
{
    public interface ISymbolDescriptionLoader
    {
    }
}
