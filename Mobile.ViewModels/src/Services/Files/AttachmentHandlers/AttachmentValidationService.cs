/*
 * Checks a picked file against a size limit carried by the file itself and a fixed name-length
 * limit. For the first rule broken, it shows a localized error dialog and returns false; a null
 * file fails without a dialog. The dialogs receive PublicCancellationToken.None, and Validate
 * takes no token of its own.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Chat;
using Mobile.Domain.Services.Files;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Services.Files.AttachmentHandlers
{
	[Export(typeof(IAttachmentValidationService))]
	public class AttachmentValidationService : IAttachmentValidationService
	{
		public const int MaxNameLength = 100;

		private readonly IDialogService _dialogService;

		public AttachmentValidationService(IDialogService dialogService)
		{
			_dialogService = dialogService;
		}

		public async Task<bool> Validate(IFile file)
		{
			if (file == null)
			{
				return false;
			}

			if (file.IsMaxFileSizeExceeded)
			{
				// Integer division truncates: a 15,000,000-byte limit gives 14648 after the first
				// division and 14 MB in the message.
				var maxAttachedFileSizeInMb = file.MaxFileSizeInBytes / 1024 / 1024;
				await _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
				                                         string.Format(MobileStrings.TheFileSizeExceeds_0_Mb, maxAttachedFileSizeInMb),
				                                         MobileStrings.OK, PublicCancellationToken.None);
				return false;
			}

			// A name of exactly 100 characters passes; 101 fails.
			if (file.Name.Length > MaxNameLength)
			{
				await _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
				                                         string.Format(MobileStrings.TheFileNameLengthExceeds_0_Characters, MaxNameLength),
				                                         MobileStrings.OK, PublicCancellationToken.None);
				return false;
			}

			return true;
		}
	}
}
