using System;
using System.Collections.Generic;

namespace Mobile.Domain.Persistence
{
    /// <summary>
    /// One memento per CId user, keyed by user id, plus the one used while nobody is logged in.
    /// </summary>
    public class PerPellaroMementoBase<T> : IRootMemento, IStorableMemento where T : class
    {
        public Dictionary<long, T> Items { get; set; } = new Dictionary<long, T>();

        public T DefaultItem { get; set; }
    }
}
