/*
 * Declares the main modify tab. It has commands to modify, double, reverse and close the position,
 * and the symbol info and position context view models. It also has a settable trade Direction, a
 * size view model with description, a modify message, and the title, subtitle and state of a
 * sticky button.
 */
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionMainTabViewModel : IModifyPositionTabViewModel, ITabViewModelWithActiveState
    {
        IMobileCommand ModifyCommand { get; }
        IMobileCommand DoubleCommand { get; }
        IMobileCommand ReverseCommand { get; }
        IMobileCommand CloseCommand { get; }

        ISymbolInfoContextViewModel SymbolInfoViewModel { get; }
        IPositionContextViewModel PositionViewModel { get; }

        TradeSide Direction { get; set; }
        string ModifyMessage { get; }
        string StickyButtonTitle { get; }
        string StickyButtonSubtitle { get; }
        ISizeViewModelWithDescription SizeViewModelWithDescription { get; }
        StickyButtonState StickyButtonState { get; }
    }
}
