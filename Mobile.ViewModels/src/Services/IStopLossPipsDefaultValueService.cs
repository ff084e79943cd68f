/*
 * Gives a default stop-loss in pips for a symbol context, and a default for modifying from
 * optional pips.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Services
{
    public interface IStopLossPipsDefaultValueService : IPipsDefaultValueService
    {
        decimal GetDefaultValue(ISymbolContext symbolContext);
        decimal GetDefaultValueForModify(decimal? pips);
    }
}
