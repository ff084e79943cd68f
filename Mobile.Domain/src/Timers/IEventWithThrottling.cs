using System;

namespace Mobile.Domain.Timers
{
    /// <summary>
    /// Raises once per throttling interval: the first RaiseIfNeeded starts the countdown, further
    /// calls before it ends are merged into that one raise.
    /// </summary>
    public interface IEventWithThrottling : IDisposable
    {
        event Action Raised;

        TimeSpan ThrottlingInterval { get; set; }

        void RaiseIfNeeded();
    }
}
