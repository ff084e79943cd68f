/*
 * Creates a stake view model from a size context and a symbol context, the same pair the other
 * size control factories receive.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl.StakeControl
{
    public interface IStakeViewModelFactory
    {
        IStakeViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext);
    }
}
