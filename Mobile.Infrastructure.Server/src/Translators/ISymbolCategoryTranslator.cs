/*
 * Declares an interface with no members, so any class may implement it.
 */
namespace Mobile.Infrastructure.Server.Translators
{
    public interface ISymbolCategoryTranslator
    {
    }
}
