using System;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence.Mementoes
{
    /// <summary>
    /// Keeps the legacy combined Number alongside the split version fields.
    /// </summary>
    public class VersionMemento : IRootMemento, IStorableMemento
    {
        [Obsolete("Use Major + Minor + ScriptNumber combination")]
        public int Number { get; set; }

        // Release of entire application (UI Layer, DAL, Data Structure etc.)
        public int? Major { get; set; }
        // Stable release inside release
        public int? Minor { get; set; }
        // Number of storage script migrations executed inside release
        public int? ScriptNumber { get; set; }
    }
}
