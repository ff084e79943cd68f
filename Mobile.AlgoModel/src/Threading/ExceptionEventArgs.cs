/*
 * Carries an Exception as event arguments. The value is fixed at construction.
 */
using System;

namespace Mobile.AlgoModel.Threading
{
    public sealed class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
