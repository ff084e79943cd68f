/*
 * Gives default pips for a symbol context, and for modify from a nullable current value.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Services
{
    public interface IPipsDefaultValueService
    {
        decimal GetDefaultValue(ISymbolContext symbolContext);

        decimal GetDefaultValueForModify(decimal? positionContextValue);
    }
}
