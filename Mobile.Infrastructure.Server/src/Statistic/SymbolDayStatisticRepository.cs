/*
 * Declares SymbolDayStatisticRepository as an ISymbolDayStatisticRepository that defines no
 * members of its own.
 */
namespace Mobile.Infrastructure.Server.Statistic
{
    public class SymbolDayStatisticRepository : ISymbolDayStatisticRepository
    {
    }
}
