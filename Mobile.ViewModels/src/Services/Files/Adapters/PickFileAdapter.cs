/*
 * Adapts a file-picker service to the file-adapter contract. Each GetAsync call runs the picker on
 * the UI thread through the dispatcher and reports the outcome through a TaskCompletionSource that
 * the caller awaits. The picker always reports itself available. The token is not passed to the
 * picker, so cancellation is noticed either after the picker returns or when the dispatch itself
 * ends canceled.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.Adapters
{
	[Export(typeof(IPickFileAdapter), InstanceKind.UniquePerChain)]
	public sealed class PickFileAdapter : AsyncInitializationObject, IPickFileAdapter
	{
		private readonly IPickFileService _pickFileService;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		public PickFileAdapter(IPickFileService pickFileService,
		                       IUIThreadDispatcher uiThreadDispatcher)
		{
			_pickFileService = pickFileService;
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public bool IsAvailable => true;
		public Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken)
		{
			var taskCompletionSource = new TaskCompletionSource<IFile>(publicCancellationToken);
			
			_uiThreadDispatcher.ExecuteAsync(async () =>
			{
				try
				{
					var pickFileResult = await _pickFileService.PickFileAsync();
					// A cancel after the picker returns drops the result and cancels the task.
					if (publicCancellationToken.IsCanceled)
					{
						taskCompletionSource.TrySetCanceled();
						return;
					}

					taskCompletionSource.TrySetResult(pickFileResult);
				}
				catch (Exception e)
				{
					taskCompletionSource.TrySetException(e);
				}
			}, cancellationToken: publicCancellationToken).ContinueWith(dispatchTask =>
			{
				// A dispatch canceled before the body ran leaves the task unsettled, so this
				// continuation cancels it. If the body has already settled the task, this Try call
				// does nothing, because the first Try call on a TaskCompletionSource wins.
				if (dispatchTask.IsCanceled)
					taskCompletionSource.TrySetCanceled();
			});
			
			return taskCompletionSource.Task;
		}
		public event Action PermissionRequestFailed;

		protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(cancellationToken);
		}
	}
}
