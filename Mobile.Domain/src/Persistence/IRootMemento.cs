using System;

namespace Mobile.Domain.Persistence
{
    /// <summary>
    /// A memento kept in a file of its own; storable through its class map (the maps of
    /// root mementoes that name only this interface are registered too).
    /// </summary>
    public interface IRootMemento : IStorableMemento
    {
    }
}
