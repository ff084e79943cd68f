/*
 * A value object that names a kept instance by its kind, ownership, implementation type,
 * registration name and scope tag. Scopes look up existing instances by it, so all five fields
 * take part in both equality and hashing.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;

namespace Core.Container.Storage
{
    /// <summary>
    /// Identifies the instance a registration shares. Keys are equal by value, so registrations
    /// made separately for several service types of one implementation (as the compile-time
    /// registrations are) share one instance.
    /// </summary>
    public sealed class InstanceKey : IEquatable<InstanceKey>
    {
        private InstanceKey(InstanceKind instanceKind, Owned owned, Type implementationType, string opaqueRegistrationName, string scopeTag)
        {
            InstanceKind = instanceKind;
            Owned = owned;
            ImplementationType = implementationType;
            OpaqueRegistrationName = opaqueRegistrationName;
            ScopeTag = scopeTag;
        }

        public InstanceKind InstanceKind { get; }

        public Owned Owned { get; }

        public Type ImplementationType { get; }

        public string OpaqueRegistrationName { get; }

        /// <summary>Scope name (export contract) whose instance is shared, or null.</summary>
        public string ScopeTag { get; }

        /// <summary>
        /// Only the implementation type is checked. A null name or scope tag is allowed and equals
        /// another null.
        /// </summary>
        public static InstanceKey CreateRuntimeKey(InstanceKind instanceKind, Owned owned, Type implementationType, string opaqueRegistrationName, string scopeTag = null)
        {
            if (implementationType == null)
            {
                throw new ArgumentNullException(nameof(implementationType));
            }

            return new InstanceKey(instanceKind, owned, implementationType, opaqueRegistrationName, scopeTag);
        }

        public bool Equals(InstanceKey other)
        {
            // Strings compare by value with ==, so keys built from equal names are equal even when
            // the strings are different objects.
            return other != null
                   && InstanceKind == other.InstanceKind
                   && Owned == other.Owned
                   && ImplementationType == other.ImplementationType
                   && OpaqueRegistrationName == other.OpaqueRegistrationName
                   && ScopeTag == other.ScopeTag;
        }

        /// <summary>
        /// Returns false for null or for any object that is not an InstanceKey, because the cast
        /// then gives null.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as InstanceKey);
        }

        public override int GetHashCode()
        {
            // Hashes the same five fields that Equals compares, so equal keys get equal hashes;
            // change both methods together.
            return HashCode.Combine(InstanceKind, Owned, ImplementationType, OpaqueRegistrationName, ScopeTag);
        }

        public override string ToString()
        {
            // The name and scope tag are left out, so two unequal keys can print the same text.
            return $"{ImplementationType.FullName} ({InstanceKind}, {Owned})";
        }
    }
}
