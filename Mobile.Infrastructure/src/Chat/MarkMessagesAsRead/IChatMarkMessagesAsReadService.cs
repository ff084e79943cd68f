/*
 * Attempts to mark chat messages as read, and reports readiness through the extended status
 * contract.
 */
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Chat.MarkMessagesAsRead
{
	public interface IChatMarkMessagesAsReadService : IReadyStatusProviderExtended
	{
		void TryToMarkMessagesAsRead();
	}
}
