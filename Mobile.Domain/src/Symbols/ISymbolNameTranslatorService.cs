/*
 * Translates a symbol name; the flag governs the untranslated case.
 */
using System;

namespace Mobile.Domain.Symbols
{
    public interface ISymbolNameTranslatorService
    {
        string Translate(string name, bool returnNameIfNotTranslated);
    }
}
