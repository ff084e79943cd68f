/*
 * Builds guaranteed stop-loss state sources from an allowed-flag source, with a separate Create
 * variant for modifying a position.
 */
namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    public interface IGuaranteedStopLossStateValueSourceFactory
    {
        IGuaranteedStopLossStateValueSource Create(IIsGuaranteedStopLossAllowedValueSource isGuaranteedStopLossAllowedValueSource);
        IGuaranteedStopLossStateValueSource CreateForModifyPosition(IIsGuaranteedStopLossAllowedValueSource isGuaranteedStopLossAllowedValueSource);
    }
}
