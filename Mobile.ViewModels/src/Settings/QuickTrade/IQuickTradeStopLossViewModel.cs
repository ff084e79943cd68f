/*
 * Stop loss protection view model for quick trade that adds a settable trailing flag, a selected
 * trigger method option and a command for choosing that option.
 */
using Core.Binding.Core;
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IQuickTradeStopLossViewModel : IProtectionViewModel
    {
        bool IsTrailingStopLoss { get; set; }
        IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }
        IMobileCommand SelectTriggerMethodCommand { get; }
    }
}
