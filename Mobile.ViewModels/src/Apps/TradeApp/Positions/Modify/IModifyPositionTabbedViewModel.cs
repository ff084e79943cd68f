/*
 * Declares the tabbed modify-position page, which also carries validation and owns an action
 * button. It exposes the position context view model it works on.
 */
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    public interface IModifyPositionTabbedViewModel: ITabbedPageViewModel, IViewModelWithValidation, IActionButtonOwner
    {
        IPositionContextViewModel PositionViewModel { get; }
    }
}
