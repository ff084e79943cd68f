using System;

namespace Mobile.Domain.Services.Files
{
    public interface IFile
    {
        string Name { get; }

        byte[] Data { get; }
    }
}
