using Core.Tools.Extensions;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Domain.Copy.Followers.Equity
{
    public interface IFollowerEquityValueSource
    {
        event Action Invalidated;
        void Dispose();
        decimal? Value { get; }
        IEvent<IInvalidatedEventListener> InvalidatedEvent { get; }
    }
}
