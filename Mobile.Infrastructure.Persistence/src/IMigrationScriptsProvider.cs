/*
 * Supplies migration scripts keyed by ScriptVersion, each an action run against a storage
 * collection.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence
{
    public interface IMigrationScriptsProvider
    {
        Dictionary<ScriptVersion, Action<IStorageCollection>> GetScripts();
    }
}
