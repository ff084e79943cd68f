/*
 * Declares the generic class DataConsumer<T>, which has no fields or methods.
 */
using System;

namespace Mobile.Domain.Orders.Caches.MarketOrders.NewPositionPrototypes.Producing
{
    public class DataConsumer<T>
    {
    }
}
