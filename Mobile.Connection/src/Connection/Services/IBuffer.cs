using System;

namespace Mobile.Connection.Connection.Services
{
    /// <summary>
    /// Bytes of which only the first Length are valid.
    /// </summary>
    public interface IBuffer : IDisposable
    {
        byte[] Bytes { get; }

        int Length { get; }
    }
}
