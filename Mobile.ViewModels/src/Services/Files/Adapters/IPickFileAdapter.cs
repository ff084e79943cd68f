/*
 * A contract for picking a file: an availability flag, an asynchronous getter that takes a
 * cancellation token and returns the file, and a PermissionRequestFailed event with no arguments.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Services.Files;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Files.Adapters
{
    public interface IPickFileAdapter : IFileAdapter
    {
        bool IsAvailable { get; }
        Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken);
        event Action PermissionRequestFailed;
    }
}
