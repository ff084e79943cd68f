/*
 * Declares a factory that builds a prototype of an existing position from the position and its
 * stop-loss and take-profit contexts.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IExistingPositionPrototypeFactory
    {
        IExistingPositionPrototype Create(IPosition position, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext);
    }
}
