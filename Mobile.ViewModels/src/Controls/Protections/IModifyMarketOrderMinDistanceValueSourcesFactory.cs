/*
 * Factory contract for the per-dependency minimal stop-loss and guaranteed-stop-loss distances
 * used when a market position is modified. Each source is built from a symbol context plus a
 * position context.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyMarketOrderMinDistanceValueSourcesFactory
    {
        IValueSourcePerDependency<decimal?> CreateMinStopLossDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext);
        IValueSourcePerDependency<decimal?> CreateMinGuaranteedStopLossDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext);
    }
}
