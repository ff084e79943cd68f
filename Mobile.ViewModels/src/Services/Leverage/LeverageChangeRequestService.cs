/*
 * Requests higher leverage through chat: it navigates to the chat app and, once navigation
 * completes, sends a fixed localized request message. Both steps share the caller's token. Because
 * the send is awaited after navigation, an exception thrown during navigation means no message is
 * sent.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Chat;
using Mobile.Domain.Services.App;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.Leverage
{
	[Export(typeof(ILeverageChangeRequestService))]
	public class LeverageChangeRequestService : ILeverageChangeRequestService
	{
		private readonly IMultiAppNavigationService _multiAppNavigationService;
		private readonly ISendChatMessageService _sendChatMessageService;

		public LeverageChangeRequestService(ISendChatMessageService sendChatMessageService,
		                                    IMultiAppNavigationService multiAppNavigationService)
		{
			_sendChatMessageService = sendChatMessageService;
			_multiAppNavigationService = multiAppNavigationService;
		}

		public async Task OpenChatAndSendChangeLeverageMessageAsync(IPublicCancellationToken cancellationToken)
		{
			await _multiAppNavigationService.NavigateTo(AppKind.Chat, null, cancellationToken);
			await _sendChatMessageService.SendAsync(MobileStrings.LeverageChangeRequestMessage_HelloIWouldLikeToRequestHigherLeverage, cancellationToken);
		}
	}
}
