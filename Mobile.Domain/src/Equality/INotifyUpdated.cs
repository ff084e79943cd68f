/*
 * Raises a parameterless Updated event.
 */
using System;

namespace Mobile.Domain.Equality
{
    public interface INotifyUpdated
    {
        event Action Updated;
    }
}
