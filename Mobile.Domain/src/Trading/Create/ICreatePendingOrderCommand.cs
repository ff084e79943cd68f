/*
 * Create-order command narrowed to pending orders, adding no members.
 */
using Mobile.Domain.Trading.Commands;
using System;

namespace Mobile.Domain.Trading.Create
{
    public interface ICreatePendingOrderCommand : ICreateOrderCommand
    {
    }
}
