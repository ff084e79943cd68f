/*
 * A named photo file whose contents open asynchronously as a stream; the wrapper is disposable.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Services.Photo
{
    public interface IPhotoFileWrapper : IDisposable
    {
        string Name { get; }

        Task<Stream> OpenReadAsync();
    }
}
