/*
 * Base command that drives an attachment handler. Construction starts the handler's
 * initialization, and the command becomes executable once the handler reports itself available.
 * Executing fetches and handles one attachment, then invokes the success callback when the handler
 * returns true. A single private cancellation token, created per command, ties both initialization
 * and execution to the command's lifetime.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Files.AttachmentHandlers;

namespace Mobile.ViewModels.Services.Files
{
	public class AttachmentCommandBase : AsyncMobileCommandBase
	{
		private readonly Action _actionOnSucceed;
		private readonly IAttachmentHandler _attachmentHandler;
		private readonly IPrivateCancellationToken _privateCancellationToken;

		protected AttachmentCommandBase(Action actionOnSucceed,
		                                IAttachmentHandler attachmentHandler,
		                                IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(true)
		{
			_actionOnSucceed = actionOnSucceed;
			_attachmentHandler = attachmentHandler;
			_privateCancellationToken = privateCancellationTokenFactory.Create();

			InitHandler();
		}

		private async void InitHandler()
		{
			await _attachmentHandler.Initialize(_privateCancellationToken.PublicToken).HandleCancellation();

			// Skips the CanExecute refresh when Dispose canceled the token while initialization
			// was still pending.
			if (_privateCancellationToken.IsCanceled) return;

			RaiseCanExecuteChanged();
		}

		protected override async Task ExecuteForMainThread()
		{
			var executeResult = await _attachmentHandler.GetAndHandleAsync(_privateCancellationToken.PublicToken).HandleCancellationForValueTypeResult();

			if (executeResult)
			{
				_actionOnSucceed?.Invoke();
			}
		}

		protected override bool CanExecuteForMainThread() => _attachmentHandler.IsAvailable;

		public override void Dispose()
		{
			// Cancels before disposing the handler, so a pending initialization or a running
			// attachment flow sees the cancellation.
			_privateCancellationToken.Cancel();
			_attachmentHandler.Dispose();
			base.Dispose();
		}
	}
}
