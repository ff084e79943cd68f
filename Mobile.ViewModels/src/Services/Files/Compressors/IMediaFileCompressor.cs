/*
 * A media compressor contract with the same signature: a file in and a file out, asynchronously.
 */
using Mobile.Domain.Services.Files;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Files.Compressors
{
    public interface IMediaFileCompressor : IFileCompressor
    {
        Task<IFile> CompressAsync(IFile file);
    }
}
