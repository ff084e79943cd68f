/*
 * Disposable stop loss contract with the same trailing flag, trigger method selection and command
 * as the quick trade stop loss, but it is not an IProtectionViewModel.
 */
using Core.Binding.Core;
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.ListOption;
using System;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IStopLossViewModel : IDisposable
    {
        bool IsTrailingStopLoss { get; set; }
        IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }
        IMobileCommand SelectTriggerMethodCommand { get; }
    }
}
