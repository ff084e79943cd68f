/*
 * An empty implementation of IVwapCalculationService, which declares no members to implement.
 */
namespace Mobile.Domain.Symbols.MarketDepth
{
    public class VwapCalculationService : IVwapCalculationService
    {
    }
}
