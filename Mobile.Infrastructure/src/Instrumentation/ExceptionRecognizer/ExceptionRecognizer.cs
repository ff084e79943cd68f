/*
 * Treats an exception as recognized only when, after GetRealException is applied, its exact type
 * is OutOfMemoryException; subclasses of that type do not match.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Instrumentation.ExceptionRecognizer
{
    public sealed class ExceptionRecognizer : IExceptionRecognizer
    {
        #region IExceptionRecognizer Members

        public bool IsRecognized(Exception exception)
        {
            exception = exception.GetRealException();

            return exception.GetType() == typeof(OutOfMemoryException);
        }

        #endregion
    }
}
