/*
 * An exception type that carries only a message and adds nothing of its own.
 */
using System;

namespace Core.Tools.Exceptions
{
    public class FailOnlyIfTestToolsEnabledException : Exception
    {
        public FailOnlyIfTestToolsEnabledException(string message) : base(message)
        {
        }
    }
}
