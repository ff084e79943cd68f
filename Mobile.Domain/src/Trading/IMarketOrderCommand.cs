/*
 * Market command for a market order, adding no members of its own.
 */
using Mobile.Domain.Trading.Commands;
using System;

namespace Mobile.Domain.Trading
{
    public interface IMarketOrderCommand : IMarketCommand
    {
    }
}
