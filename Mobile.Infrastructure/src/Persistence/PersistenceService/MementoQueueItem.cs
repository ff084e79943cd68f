/*
 * Pairs a memento identity with its type for the loading queue. Equality and hash code use only
 * Identity, so an item built with any Type matches a queued item that has the same identity; the
 * queue's Remove relies on this.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    public readonly struct MementoQueueItem : IEquatable<MementoQueueItem>
    {
        public string Identity { get; }
        public Type Type { get; }

        public MementoQueueItem(string identity, Type type)
        {
            Identity = identity;
            Type = type;
        }

        public bool Equals(MementoQueueItem other) => Identity == other.Identity;

        public override bool Equals([NotNullWhen(true)] object? obj) => obj is MementoQueueItem info && Equals(info);

        public override int GetHashCode() => Identity.GetHashCode();

        public override string ToString() => $"MementoQueueItem(Identity: '{Identity}', Type: '{Type.Name}')";
    }
}
