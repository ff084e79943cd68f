/*
 * Shows a relogin dialog, logs out when needed, and returns the dialog result asynchronously.
 */
using System.Threading.Tasks;

using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IAskUserForReloginService
    {
        Task<ReloginDialogResult> ShowDialogAndLogOutIfNeededAsync(IPublicCancellationToken cancellationToken);
    }
}
