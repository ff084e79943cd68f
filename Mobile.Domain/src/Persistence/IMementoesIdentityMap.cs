using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Domain.Persistence
{
    /// <summary>
    /// The service returns a mementoes' identity which is defined by generated files.
    /// The identity allows to get a mementoes' type by the identity and vice versa.
    /// </summary>
    public interface IMementoesIdentityMap
    {
        /// <summary>
        /// Provides a dictionary of root mementoes - they are keys and they have no dependencies.
        /// </summary>
        IEnumerable<KeyValuePair<string, Type>> AllRootMementoes { get; }

        /// <summary>
        /// The Try forms return false where the Get forms throw ValueIsNotExpectedException; the
        /// out value is non-null only on a true return.
        /// </summary>
        bool TryGetMementoType(string identity, [NotNullWhen(true)] out Type type);
        /// <summary>
        /// The inverse of the lookup above; a type and its identity map both ways.
        /// </summary>
        bool TryGetMementoIdentity(Type type, [NotNullWhen(true)] out string identity);

        /// <summary>
        /// Returns a mementoes' identity.
        /// </summary>
        /// <param name="type">Type of a memento.</param>
        /// <exception cref="Core.Tools.Exceptions.ValueIsNotExpectedException">Thrown when an identity of memento not found</exception>
        string GetMementoIdentity(Type type);

        /// <summary>
        /// Returns a mementoes' type by it's identity.
        /// </summary>
        /// <param name="identity">Identity of a memento.</param>
        /// <exception cref="Core.Tools.Exceptions.ValueIsNotExpectedException">Thrown when a type of memento not found</exception>
        Type GetMementoType(string identity);
    }
}
