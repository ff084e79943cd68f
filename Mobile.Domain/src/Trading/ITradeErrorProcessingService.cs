/*
 * Interface for trade error processing; it declares no members.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trading;
using System;

namespace Mobile.Domain.Trading
{
    public interface ITradeErrorProcessingService
    {
    }
}
