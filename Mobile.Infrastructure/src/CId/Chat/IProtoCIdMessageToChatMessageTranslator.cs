/*
 * Converts a protobuf ProtoCIDMessage into a domain chat message.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Chat;

namespace Mobile.Infrastructure.CId.Chat
{
	public interface IProtoCIdMessageToChatMessageTranslator
	{
		IChatMessage ToDomain(ProtoCIDMessage protoCidMessage);
	}
}
