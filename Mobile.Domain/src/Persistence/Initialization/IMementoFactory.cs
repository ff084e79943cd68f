using System;

namespace Mobile.Domain.Persistence.Initialization
{
    /// <summary>
    /// Returns object, so callers cast. The listed exceptions cover a null type, a missing or
    /// non-public constructor, a type that is not a root memento, and failed creation.
    /// </summary>
    public interface IMementoFactory
    {
        /// <summary>
        /// Returns a new instance of a root memento type with calling proper constructor (for example: parameterless constructor).
        /// </summary>
        /// <param name="type">Expected a type of a root memento.</param>
        /// <exception cref="ArgumentNullException">Thrown when <see cref="type"/> parameter is null.</exception>
        /// <exception cref="ValueIsNotExpectedException">Thrown when constructor for a type not found.</exception>
        /// <exception cref="OperationFailedException">Thrown when type is reflected as not root memento.</exception>
        /// <exception cref="MethodAccessException">Thrown when constructor not public available.</exception>
        /// <exception cref="ObjectIsNotExpectedException">Thrown when instance not able to create.</exception>
        object Create(Type type);
    }
}
