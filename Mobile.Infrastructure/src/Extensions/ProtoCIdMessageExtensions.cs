using Mobile.Domain.Chat;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Extensions
{
	public static class ProtoCIdMessageExtensions
	{
		/// <summary>
		/// The sender is decided only by whether ManagerId is set, not by its value.
		/// </summary>
		public static ChatMessageSender GetChatMessageSender(this ProtoCIDMessage protoCidMessage)
		{
			return protoCidMessage.ShouldSerializeManagerId()
									? ChatMessageSender.Manager                             // по идее пока так. если пришло от менеджера то автор менеджер
									: ChatMessageSender.Client;
		}
	}
}
