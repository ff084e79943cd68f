/*
 * Raised when no registration exists for a service or when no constructor can be satisfied.
 */
using System;

namespace Core.Container.Exceptions
{
    public class DependencyResolutionException : Exception
    {
        public DependencyResolutionException(string message)
            : base(message)
        {
        }
    }
}
