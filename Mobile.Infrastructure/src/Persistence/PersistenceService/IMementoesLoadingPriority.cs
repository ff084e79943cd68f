/*
 * Lists memento types in priority order and tells whether a given type is a priority type.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    public interface IMementoesLoadingPriority
    {
        IEnumerable<Type> MementoesByPriority { get; }
        bool IsPriorityMemento(Type type);
    }
}
