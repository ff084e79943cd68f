/*
 * Creates a units view model from a size context and a symbol context. The lots, stake and fake
 * stake factories take this same pair of inputs.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl.UnitsControl
{
    public interface IUnitsViewModelFactory
    {
        IUnitsViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext);
    }
}
