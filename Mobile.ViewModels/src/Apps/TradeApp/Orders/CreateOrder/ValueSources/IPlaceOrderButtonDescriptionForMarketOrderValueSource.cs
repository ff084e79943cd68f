using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources
{
    /// <summary>
    /// Text under the place-order button of a market order ticket.
    /// </summary>
    public interface IPlaceOrderButtonDescriptionForMarketOrderValueSource : IValueSource<string>, IDisposable
    {
    }
}
