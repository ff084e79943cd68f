/*
 * Makes predefined size sources for a symbol context, with one method each for lots, units and
 * stakes.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    public interface IPredefinedSizesSourceFactory
    {
        IPredefinedSizesSource CreatePredefinedLotsSource(ISymbolContext symbolContext);
        IPredefinedSizesSource CreatePredefinedUnitsSource(ISymbolContext symbolContext);
        IPredefinedSizesSource CreatePredefinedStakesSource(ISymbolContext symbolContext);
    }
}
