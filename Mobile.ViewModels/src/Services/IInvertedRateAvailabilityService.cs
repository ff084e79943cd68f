/*
 * A per-symbol check of whether an inverted rate is available.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Services
{
    public interface IInvertedRateAvailabilityService
    {
        bool IsInvertedRateAvailable(ISymbol symbol);
    }
}
