/*
 * Shows one chat message attachment with its name, formatted name-and-size text, a status and an
 * open command. The status is read from the provider at construction, and read again whenever the
 * provider reports a change for this attachment's id. Opening asks storage for a path under the
 * name the file name provider gives, then passes that path to the preview service.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Chat;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
	// No source for download progress, the download itself (ProtoCIDFileDownloadReq carries no file id) or an image preview: ProgressInPercent and ImagePreviewViewModel stay null, and the command only opens a stored file.
	/// <summary>
	/// Attachment of a sent message. Its status follows the status provider; the command opens the
	/// file once it is stored on the device.
	/// </summary>
	public sealed class ChatMessageAttachmentViewModel : ViewModel, IChatMessageAttachmentViewModel
	{
		private readonly IChatMessageAttachment _attachment;
		private readonly IChatAttachmentFileNameProvider _fileNameProvider;
		private readonly Lazy<IAttachmentPreviewService> _previewService;
		private readonly IChatAttachmentStatusProvider _statusProvider;
		private readonly VariableValueSource<AttachmentStatus?> _status;
		private readonly IChatAttachmentStorage _storage;

		public ChatMessageAttachmentViewModel(IChatMessageAttachment attachment, IChatAttachmentInfoFormatter infoFormatter,
			IChatAttachmentStatusProvider statusProvider, IChatAttachmentFileNameProvider fileNameProvider,
			IChatAttachmentStorage storage, Lazy<IAttachmentPreviewService> previewService,
			IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
		{
			_attachment = attachment;
			_statusProvider = statusProvider;
			_fileNameProvider = fileNameProvider;
			_storage = storage;
			_previewService = previewService;

			Info = infoFormatter.Format(attachment.Name, attachment.Size);
			// The first value comes straight from the provider, so the status is right before any
			// Changed event arrives.
			_status = new VariableValueSource<AttachmentStatus?>(GetStatus());
			Status = _status.ToThreadSafeViewModel();
			_statusProvider.Changed += OnStatusChanged;
			AttachmentCommand = asyncMobileRelayCommandFactory.Create(OpenAsync);
		}

		public string Name => _attachment.Name;

		public string Info { get; }

		public int? ProgressInPercent => null;

		public IAsyncMobileCommand AttachmentCommand { get; }

		public IThreadSafeValueSourceViewModel<AttachmentStatus?> Status { get; }

		public IChatMessageAttachmentImagePreviewViewModel ImagePreviewViewModel => null;

		private AttachmentStatus? GetStatus()
		{
			return _statusProvider.GetStatus(_attachment.Id, _attachment.Name);
		}

		private void OnStatusChanged(long attachmentId)
		{
			// Changed carries an attachment id, and events for other attachments are ignored.
			if (attachmentId == _attachment.Id)
				_status.SetValue(GetStatus());
		}

		private async Task OpenAsync()
		{
			// The status is read fresh from the provider rather than from _status, so a tap does
			// nothing unless the file counts as Downloaded at that moment.
			if (GetStatus() != AttachmentStatus.Downloaded)
				return;

			var path = await _storage.PrepareFileToOpen(_fileNameProvider.GetFileName(_attachment.Id, _attachment.Name));
			// A null path skips the preview. The preview service is only created on first use,
			// through Lazy.
			if (path != null)
				await _previewService.Value.PreviewAsync(path);
		}

		public void Dispose()
		{
			// Unsubscribing first stops a late Changed event from updating the status while it is
			// being disposed.
			_statusProvider.Changed -= OnStatusChanged;
			AttachmentCommand.Dispose();
			Status.Dispose();
		}
	}
}
