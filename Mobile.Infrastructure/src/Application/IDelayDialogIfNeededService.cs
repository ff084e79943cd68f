/*
 * Contract for an asynchronous, cancellable message box request taking title, content and button
 * text.
 */
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Application
{
    public interface IDelayDialogIfNeededService
    {
        System.Threading.Tasks.Task ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken);
    }
}
