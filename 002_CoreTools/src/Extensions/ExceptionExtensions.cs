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
    }
}
