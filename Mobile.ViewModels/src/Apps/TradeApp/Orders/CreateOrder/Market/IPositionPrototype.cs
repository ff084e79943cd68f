/*
 * Lets a prototype be passed wherever a position, margin info or calculation input is expected,
 * with update events and disposal. It adds methods that change stop loss and take profit by a
 * nullable price.
 */
using Mobile.Domain.Async;
using Mobile.Domain.Equality;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Positions;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    public interface IPositionPrototype : IPosition, INotifyUpdatedEvent, IDisposable, IPositionForCalculation, IDomainObjectWithId,
        IMarginInfo, ITradeSideInfo, ISymbolNameInfo, ISizePosition, IHasUtcLastUpdateTime, IPositionForDeepLink
    {
        void ChangeStopLoss(decimal? priceValue);
        void ChangeTakeProfit(decimal? priceValue);
    }
}
