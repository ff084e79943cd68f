/*
 * An exception type that carries only a message and adds no members.
 */
using System;

namespace Core.Tools.Exceptions
{
    public class NotInitializedException : Exception
    {
        public NotInitializedException(string message) : base(message)
        {
        }
    }
}
