/*
 * A stop-loss state value source tied to a symbol context.
 */
using Mobile.Domain.Protection.StopLoss;

namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    public interface ISymbolContextStopLossStateValueSource : Mobile.Domain.ValueSources.IValueSource<StopLossState>
    {
    }
}
