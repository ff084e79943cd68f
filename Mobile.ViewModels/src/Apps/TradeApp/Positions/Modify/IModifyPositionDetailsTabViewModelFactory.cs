/*
 * Declares a factory that builds a position's details tab from the position's domain context and
 * its context view model.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    public interface IModifyPositionDetailsTabViewModelFactory
    {
        IModifyPositionDetailsTabViewModel Create(IPositionContext positionContext, IPositionContextViewModel positionContextViewModel);
    }
}
