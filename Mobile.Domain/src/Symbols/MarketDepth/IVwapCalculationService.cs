/*
 * An empty interface, implemented by the equally empty VwapCalculationService.
 */
using System;

namespace Mobile.Domain.Symbols.MarketDepth
{
    public interface IVwapCalculationService
    {
    }
}
