/*
 * Creates an action button command from order creation parameters supplied in one of three ways: a
 * parameters factory, a ready parameters object, or a function returning them.
 */
using System;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface ICreateOrderActionButtonCommandFactory
    {
        IActionButtonCommand Create(ICreateOrderViewModelParametersFactory parametersFactory);
        IActionButtonCommand Create(CreateOrderViewModelParameters parameters);
        IActionButtonCommand Create(Func<CreateOrderViewModelParameters> parameters);
    }
}
