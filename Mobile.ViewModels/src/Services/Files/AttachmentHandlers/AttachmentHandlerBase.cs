/*
 * Runs the shared attachment pipeline for derived handlers: check storage permission, fetch a file
 * through the adapter, compress it, validate it, then pass it to the derived Handle.
 * GetAndHandleAsync returns true only after Handle has run. A denied permission, an exception the
 * permissions service handles, or a failed validation each end with false. A permission failure
 * reported by the adapter is remembered for the handler's lifetime. Availability waits for this
 * object's asynchronous initialization, which in turn initializes the adapter.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.Domain.Services;
using Mobile.Domain.Services.Files;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Services.Files.AttachmentHandlers
{
	public abstract class AttachmentHandlerBase : AsyncInitializationObject, IAttachmentHandler
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AttachmentHandlerBase));

		private readonly IAppPermissionsService _appPermissionsService;
		private readonly IAttachmentValidationService _attachmentValidationService;
		private readonly IDialogService _dialogService;
		private readonly IFileAdapter _fileAdapter;
		private readonly IFileCompressor _fileCompressor;
		/// <summary>
		/// Set from the adapter's PermissionRequestFailed event and never cleared. After one
		/// failure, every later call shows the permissions dialog without requesting permission
		/// again.
		/// </summary>
		private bool _isPermissionDeclined;

		protected AttachmentHandlerBase(IFileAdapter fileAdapter,
		                                IFileCompressor fileCompressor,
		                                IAttachmentValidationService attachmentValidationService,
		                                IAppPermissionsService appPermissionsService,
		                                IDialogService dialogService)
		{
			_attachmentValidationService = attachmentValidationService;
			_appPermissionsService = appPermissionsService;
			_dialogService = dialogService;
			_fileAdapter = fileAdapter;
			_fileCompressor = fileCompressor;
			// Subscribed here and removed in Dispose; until then the adapter's event holds a
			// reference to this handler.
			_fileAdapter.PermissionRequestFailed += OnRequestFailed;
		}

		public bool IsAvailable => IsInitialized && _fileAdapter.IsAvailable;

		public async Task<bool> GetAndHandleAsync(IPublicCancellationToken publicCancellationToken)
		{
			var permissionsValid = await CheckPermissions(publicCancellationToken);
			if (!permissionsValid)
			{
				await _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
				                                   MobileStrings.MakeSureYouHaveTheCorrectPermissionsForThisActionAndRestartTheApplication,
				                                   MobileStrings.OK,
				                                   publicCancellationToken);

				return false;
			}

			OnGetFileStarted();
			IFile attachment;
			try
			{
				attachment = await _fileAdapter.GetAsync(publicCancellationToken);
			}
			catch (Exception e)
			{
				// Exceptions the permissions service does not handle are rethrown with their
				// original stack. OnGetFileFinished is not called on either of these paths.
				var exceptionHandled = await _appPermissionsService.TryHandleExceptionAndShowDialogIfNeeded(e, publicCancellationToken);
				if (!exceptionHandled) throw;
				
				return false;
			}
			OnGetFileFinished();

			var compressedAttachment = await _fileCompressor.CompressAsync(attachment);

			// AttachmentValidationService returns false for a null file, so a null pick or null
			// compression result ends here and never reaches Handle.
			var validationResult = await _attachmentValidationService.Validate(compressedAttachment);
			if (!validationResult)
			{
				_logger.Info("Attachment is invalid");
				return false;
			}

			_logger.Info("Attachment is valid");

			await Handle(compressedAttachment.NotNull(), publicCancellationToken);

			return true;
		}

		protected abstract Task Handle(IFile attachment, IPublicCancellationToken token);

		protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(cancellationToken);
			await _fileAdapter.Initialize(cancellationToken);
		}

		protected virtual void OnGetFileStarted()
		{
		}

		protected virtual void OnGetFileFinished()
		{
		}

		private void OnRequestFailed() => _isPermissionDeclined = true;

		private async Task<bool> CheckPermissions(IPublicCancellationToken publicCancellationToken)
		{
			if (_isPermissionDeclined)
				return false;

			return await _appPermissionsService.RequestStorageWriteAsync(publicCancellationToken);
		}

		public void Dispose() => _fileAdapter.PermissionRequestFailed -= OnRequestFailed;
	}
}
