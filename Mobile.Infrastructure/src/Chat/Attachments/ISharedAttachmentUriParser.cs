/*
 * Turns a shared attachment URI into a navigation back-stack configuration asynchronously, with no
 * cancellation token.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Chat.Attachments
{
	public interface ISharedAttachmentUriParser
	{
		Task<IBackStackConfiguration> ParseAsync(string attachmentUri);
	}
}
