/*
 * Creates the guaranteed-stop-loss-allowed source for a given symbol context.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    public interface IMobileIsGuaranteedStopLossAllowedValueSourceFactory
    {
        IIsGuaranteedStopLossAllowedValueSource Create(ISymbolContext symbolContext);
    }
}
