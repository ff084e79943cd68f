/*
 * Returns the range error for the stop loss pips of a protection view model.
 */
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Validation.Protection
{
    public interface IQuickTradeStopLossPipsRangeValidator
    {
        string GetErrorFor(IProtectionViewModel viewModel);
    }
}
