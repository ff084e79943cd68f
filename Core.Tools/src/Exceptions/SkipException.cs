using System;

namespace Core.Tools.Exceptions
{
    /// <summary>
    /// Aborts an operation that no longer needs to run (for example, its owner was disposed).
    /// </summary>
    public class SkipException : Exception
    {
        public SkipException(string message) : base(message)
        {
        }
    }
}
