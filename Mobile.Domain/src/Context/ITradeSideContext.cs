/*
 * Disposable context holding a trade side; it adds no members.
 */
using System;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Context
{
    public interface ITradeSideContext : IContext<TradeSide>, IDisposable
    {
    }
}
