using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;

namespace Mobile.Domain.Services.Files
{
    /// <summary>
    /// A source of a file the user picks (a file, a photo from the gallery, the camera).
    /// </summary>
    public interface IFileAdapter : IAsyncInitializationObject
    {
        bool IsAvailable { get; }

        Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken);

        event Action PermissionRequestFailed;
    }
}
