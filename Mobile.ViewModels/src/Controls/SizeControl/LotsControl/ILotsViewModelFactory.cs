/*
 * Creates a lots view model from a size context and a symbol context, as the units, stake and fake
 * stake factories also do.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl.LotsControl
{
    public interface ILotsViewModelFactory
    {
        ILotsViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext);
    }
}
