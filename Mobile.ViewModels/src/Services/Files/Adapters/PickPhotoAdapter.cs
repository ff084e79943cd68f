/*
 * Exposes the photo service's gallery picker as a file adapter. Availability and the
 * permission-failure event pass straight through to the photo service. GetAsync runs the pick on
 * the UI thread and relays its result, exception or cancellation to a TaskCompletionSource that
 * the caller awaits. InitializeAsync finishes base initialization before it initializes the photo
 * service on the UI thread.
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
	[Export(typeof(IPickPhotoAdapter), InstanceKind.UniquePerChain)]
	public sealed class PickPhotoAdapter : AsyncInitializationObject, IPickPhotoAdapter
	{
		private readonly IPhotoService _photoService;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		public PickPhotoAdapter(IPhotoService photoService,
		                        IUIThreadDispatcher uiThreadDispatcher)
		{
			_photoService = photoService;
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public bool IsAvailable => _photoService.IsPickPhotoAvailable;

		public Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken)
		{
			var taskCompletionSource = new TaskCompletionSource<IFile>();

			_uiThreadDispatcher.ExecuteAsync(async () =>
			{
				try
				{
					// The token is handed to the service, so the pick can react to cancellation
					// while it is in progress.
					var pickFileResult = await _photoService.PickPhotoAsync(publicCancellationToken);

					taskCompletionSource.TrySetResult(pickFileResult);
				}
				catch (Exception exception)
				{
					taskCompletionSource.TrySetException(exception);
				}
			}, cancellationToken: publicCancellationToken).ContinueWith(dispatchTask =>
			{
				// Covers a dispatch that never ran the body or failed around it; if the body
				// already settled the task, these Try calls do nothing. A faulted dispatch
				// forwards its inner exceptions rather than the wrapping AggregateException.
				if (dispatchTask.IsCanceled)
					taskCompletionSource.TrySetCanceled();
				else if (dispatchTask.IsFaulted)
					taskCompletionSource.TrySetException(dispatchTask.Exception.InnerExceptions);
			});

			return taskCompletionSource.Task;
		}

		public event Action PermissionRequestFailed
		{
			add => _photoService.PickPhotoPermissionRequestFailed += value;
			remove => _photoService.PickPhotoPermissionRequestFailed -= value;
		}

		protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(cancellationToken);
			await _uiThreadDispatcher.ExecuteAsync(async () => await _photoService.Initialize(cancellationToken), cancellationToken: cancellationToken);
		}
	}
}
