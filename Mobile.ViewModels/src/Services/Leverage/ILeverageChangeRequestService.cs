/*
 * A single cancellable async call that opens the chat and sends a leverage-change message there.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Leverage
{
	public interface ILeverageChangeRequestService
	{
		Task OpenChatAndSendChangeLeverageMessageAsync(IPublicCancellationToken cancellationToken);
	}
}
