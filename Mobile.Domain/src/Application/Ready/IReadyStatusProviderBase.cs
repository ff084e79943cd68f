/*
 * Ready flag with delegate events for becoming ready, becoming not ready, and any change.
 */
using System;

namespace Mobile.Domain.Application.Ready
{
    public interface IReadyStatusProviderBase
    {
        bool IsReady { get; }

        event Action Ready;
        event Action NotReady;
        event Action IsReadyChanged;
    }
}
