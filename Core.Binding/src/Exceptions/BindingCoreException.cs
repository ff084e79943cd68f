/*
 * Signals misuse of the binding layer, such as an incomplete binding description or a missing
 * service.
 */
using System;

namespace Core.Binding.Exceptions
{
    public class BindingCoreException : Exception
    {
        public BindingCoreException(string message) : base(message)
        {
        }

        public BindingCoreException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
