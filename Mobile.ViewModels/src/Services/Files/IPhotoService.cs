/*
 * Photo source with two paths, camera capture and gallery pick. Each path has its own availability
 * flag, its own permission-failure event and its own cancellable call returning an IFile. As an
 * IAsyncInitializationObject it is initialized asynchronously.
 */
using Mobile.Domain.Async;
using Mobile.Domain.Services.Files;
using Core.Tools.Cancellation;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Files
{
	public interface IPhotoService : IAsyncInitializationObject
	{
		bool IsTakePhotoAvailable { get; }
		bool IsPickPhotoAvailable { get; }

		event Action TakePhotoPermissionRequestFailed;
		event Action PickPhotoPermissionRequestFailed;

		Task<IFile> TakePhotoAsync(IPublicCancellationToken publicCancellationToken);
		Task<IFile> PickPhotoAsync(IPublicCancellationToken publicCancellationToken);
	}
}
