/*
 * Exposes a current strategy provider with change and update events, and declares Dispose directly
 * instead of inheriting IDisposable.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Equality;
using Mobile.Domain.Extensions;
using System;
using System.Threading;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderContext
    {
        event Action StrategyProviderChanged;
        event Action StrategyProviderUpdated;
        void Dispose();
        IStrategyProvider StrategyProvider { get; }
    }
}
