using System;

namespace Mobile.Domain.Services.Files
{
    public interface IFile
    {
        string Name { get; }

        byte[] Data { get; }

        /// <summary>
        /// The largest file that may be attached (10 MB).
        /// </summary>
        long MaxFileSizeInBytes => 10 * 1024 * 1024;

        bool IsMaxFileSizeExceeded => Data != null && Data.LongLength > MaxFileSizeInBytes;
    }
}
