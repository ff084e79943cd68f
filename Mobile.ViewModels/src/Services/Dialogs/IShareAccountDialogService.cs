/*
 * Shows the share dialog for one ICIdTraderAccount as an awaitable, token-cancellable call, and as
 * an IReadyStatusProvider it also exposes a ready status.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Dialogs
{
	public interface IShareAccountDialogService : IReadyStatusProvider
	{
		Task ShowShareAccountDialog(ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken publicCancellationToken);
	}
}
