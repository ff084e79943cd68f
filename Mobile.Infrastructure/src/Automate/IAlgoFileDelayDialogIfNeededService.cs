/*
 * Shows a message box asynchronously, with title, content and button text from the caller. It can
 * be cancelled and reports readiness through the inherited status contract.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Automate
{
	public interface IAlgoFileDelayDialogIfNeededService : IReadyStatusProvider
	{
		Task ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken);
	}
}
