/*
 * Exception carrying a message and the inner exception that caused it, with no state of its own.
 */
using System;

namespace Mobile.AlgoModel.Extensions
{
    public class AlgoActivationException : Exception
    {
        public AlgoActivationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
