/*
 * Creates one stop-loss state value source for a given symbol context.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    public interface ISymbolContextStopLossStateValueSourceFactory
    {
        ISymbolContextStopLossStateValueSource Create(ISymbolContext symbolContext);
    }
}
