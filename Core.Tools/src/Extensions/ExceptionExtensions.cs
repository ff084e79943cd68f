using System;
using System.IO;

namespace Core.Tools.Extensions
{
    public static class ExceptionExtensions
    {
        private const int ErrorHandleDiskFull = 0x27;
        private const int ErrorDiskFull = 0x70;
        private const int ENOSPC = 28;

        /// <summary>
        /// True for an IO error that reports no space left on the device.
        /// </summary>
        public static bool IsDiskFullException(this Exception exception)
        {
            if (!(exception is IOException))
            {
                return false;
            }

            int code = exception.HResult & 0xFFFF;
            return code == ErrorHandleDiskFull || code == ErrorDiskFull || code == ENOSPC;
        }

        /// <summary>
        /// The exception itself or the first of its inner exceptions (following InnerException, and
        /// each inner exception of an AggregateException) that is a T; null when there is none.
        /// </summary>
        public static T FindInnerException<T>(this Exception exception) where T : Exception
        {
            if (exception == null)
            {
                return null;
            }

            if (exception is T found)
            {
                return found;
            }

            if (exception is AggregateException aggregate)
            {
                foreach (var inner in aggregate.InnerExceptions)
                {
                    var result = inner.FindInnerException<T>();
                    if (result != null)
                    {
                        return result;
                    }
                }

                return null;
            }

            return exception.InnerException.FindInnerException<T>();
        }
    }
}
