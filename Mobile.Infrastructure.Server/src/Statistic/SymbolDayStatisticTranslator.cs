/*
 * Declares SymbolDayStatisticTranslator as an ISymbolDayStatisticTranslator that defines no
 * members of its own.
 */
namespace Mobile.Infrastructure.Server.Statistic
{
    public class SymbolDayStatisticTranslator : ISymbolDayStatisticTranslator
    {
    }
}
