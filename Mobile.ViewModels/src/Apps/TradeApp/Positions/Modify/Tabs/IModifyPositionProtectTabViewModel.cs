/*
 * Declares the protect tab of the modify screen. It has stop-loss and take-profit view models, the
 * position's entry price, a modify command and the sticky button state.
 */
using Core.Binding.Core;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionProtectTabViewModel: IModifyPositionTabViewModel, ITabViewModelWithActiveState
    {
        /// <summary>
        /// This property is nullable here, unlike on the main tab, so callers must check it before
        /// use.
        /// </summary>
        ISymbolInfoContextViewModel? SymbolInfoViewModel { get; }
        decimal EntryPrice { get; }

        IModifyPositionStopLossViewModel StopLossViewModel { get; }
        IModifyPositionTakeProfitViewModel TakeProfitViewModel { get; }

        IMobileCommand ModifyCommand { get; }
        StickyButtonState StickyButtonState { get; }
    }
}
