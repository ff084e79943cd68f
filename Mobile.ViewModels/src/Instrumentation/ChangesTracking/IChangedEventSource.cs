using System;

namespace Mobile.ViewModels.Instrumentation.ChangesTracking
{
    /// <summary>
    /// The event carries no value, so handlers must read the source again.
    /// </summary>
    public interface IChangedEventSource
    {
        /// <summary>
        ///     Occurs when the value of a value was changed
        /// </summary>
        event Action Changed;
    }
}
