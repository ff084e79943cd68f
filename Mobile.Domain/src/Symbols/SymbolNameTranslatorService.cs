/*
 * Puts the static SymbolNameTranslator behind an instance and passes both arguments through
 * unchanged.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Domain.Symbols
{
    public class SymbolNameTranslatorService : ISymbolNameTranslatorService
    {
        public string Translate(string name, bool returnNameIfNotTranslated)
        {
            return SymbolNameTranslator.Translate(name, returnNameIfNotTranslated);
        }
    }
}
