/*
 * Base for the platform parsers that turn a shared attachment URI into a back stack that opens the
 * chat app with that attachment. Subclasses implement ParseAsync and call
 * CreateBackStackConfiguration to build the result.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Chat.Attachments
{
	/// <summary>
	/// Base of the platform parsers: a shared attachment is opened in the chat app.
	/// </summary>
	public abstract class SharedAttachmentUriParser : ISharedAttachmentUriParser
	{
		private readonly IMultiAppBackStackService _multiAppBackStackService;

		protected SharedAttachmentUriParser(IMultiAppBackStackService multiAppBackStackService)
		{
			_multiAppBackStackService = multiAppBackStackService;
		}

		public abstract Task<IBackStackConfiguration> ParseAsync(string attachmentUri);

		protected Task<IBackStackConfiguration> CreateBackStackConfiguration(string attachmentUri)
		{
			var parameters = new ChatAppViewModelParameters { AttachmentUri = attachmentUri };

			// Passes PublicCancellationToken.None, so the caller cannot cancel building the back
			// stack.
			return _multiAppBackStackService.GetBackStack(AppKind.Chat, parameters, PublicCancellationToken.None);
		}
	}
}
