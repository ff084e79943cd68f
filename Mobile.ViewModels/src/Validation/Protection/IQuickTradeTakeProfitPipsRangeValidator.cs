/*
 * Returns the range error for the take profit pips of a protection view model.
 */
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Validation.Protection
{
    public interface IQuickTradeTakeProfitPipsRangeValidator
    {
        string GetErrorFor(IProtectionViewModel viewModel);
    }
}
