/*
 * Exposes the photo service's camera capture as a file adapter. Availability and the
 * permission-failure event come from the photo service's take-photo members. GetAsync runs the
 * capture on the UI thread and relays its result or exception to a TaskCompletionSource. The photo
 * service is initialized on the UI thread after base initialization completes.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.Adapters
{
	[Export(typeof(ITakePhotoAdapter), InstanceKind.UniquePerChain)]
	public sealed class TakePhotoAdapter : AsyncInitializationObject, ITakePhotoAdapter
	{
		private readonly IPhotoService _photoService;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		public TakePhotoAdapter(IPhotoService photoService,
		                        IUIThreadDispatcher uiThreadDispatcher)
		{
			_photoService = photoService;
			_uiThreadDispatcher = uiThreadDispatcher;
		}
		
		public bool IsAvailable => _photoService.IsTakePhotoAvailable;

		public Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken)
		{
			var taskCompletionSource = new TaskCompletionSource<IFile>();

			_uiThreadDispatcher.ExecuteAsync(async () =>
			{
				try
				{
					var takePhotoResult = await _photoService.TakePhotoAsync(publicCancellationToken);

					taskCompletionSource.TrySetResult(takePhotoResult);
				}
				catch (Exception exception)
				{
					taskCompletionSource.TrySetException(exception);
				}
			}, cancellationToken: publicCancellationToken).ContinueWith(dispatchTask =>
			{
				// Only a canceled dispatch is handled here; when the body ran, its own try/catch
				// has already settled the task.
				if (dispatchTask.IsCanceled)
					taskCompletionSource.TrySetCanceled();
			});

			return taskCompletionSource.Task;
		}

		public event Action PermissionRequestFailed
		{
			// Handlers are attached to the service's event directly, so the adapter keeps no
			// handler list of its own. Removing a handler must go through remove with the same
			// delegate.
			add => _photoService.TakePhotoPermissionRequestFailed += value;
			remove => _photoService.TakePhotoPermissionRequestFailed -= value;
		}

		protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(cancellationToken);
			await _uiThreadDispatcher.ExecuteAsync(async () => await _photoService.Initialize(cancellationToken), cancellationToken: cancellationToken);
		}
	}
}
