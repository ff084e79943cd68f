/*
 * Trade command that modifies an order; it adds no members.
 */
using Mobile.Domain.Trading.Commands;
using System;

namespace Mobile.Domain.Trading.Modify
{
    public interface IModifyOrderCommand : ITradeCommand
    {
    }
}
