/*
 * Guaranteed stop-loss state value source that callers feed a flag through SetGsl.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    public interface IGuaranteedStopLossStateValueSource : IValueSource<GuaranteedStopLossState>
    {
        void SetGsl(bool isGsl);
    }
}
