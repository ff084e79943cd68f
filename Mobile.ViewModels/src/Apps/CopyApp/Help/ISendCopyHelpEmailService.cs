/*
 * Sends the copy help email asynchronously, taking a cancellation token to abort it.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Apps.CopyApp.Help
{
	public interface ISendCopyHelpEmailService
	{
		Task SendCopyHelpEmail(IPublicCancellationToken publicCancellationToken);
	}
}
