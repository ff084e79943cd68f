/*
 * A photo-picking contract with the same shape as the file picker: an availability flag, a
 * cancellable async getter and a PermissionRequestFailed event.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Services.Files;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Files.Adapters
{
    public interface IPickPhotoAdapter : IFileAdapter
    {
        bool IsAvailable { get; }
        Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken);
        event Action PermissionRequestFailed;
    }
}
