/*
 * Exception raised during startup: one constructor takes only a message, the other wraps a cause
 * with an empty message.
 */
using System;

namespace Mobile.Infrastructure.Bootstrapper
{
    internal class AccountNotFoundStartupException : Exception
    {
        public AccountNotFoundStartupException(string message) : base(message)
        {
            
        }

        public AccountNotFoundStartupException(Exception innerException)
            : base(string.Empty, innerException)
        {
        }
    }
}
