/*
 * Adapts a Xamarin.Essentials FileResult to IPhotoFileWrapper by forwarding its file name and its
 * read stream.
 */
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services.Photo
{
    public class FileResultWrapper : IPhotoFileWrapper
    {
        private readonly FileResult _file;

        public FileResultWrapper(FileResult file)
        {
            _file = file;
        }

        public string Name => _file.FileName;
        
        public Task<Stream> OpenReadAsync()
        {
            return _file.OpenReadAsync();
        }

        /// <summary>
        /// Holds no resources of its own, so Dispose does nothing; whoever calls OpenReadAsync must
        /// dispose the stream it returns.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
