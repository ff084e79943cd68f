/*
 * Extracts the message type, the algorithm id and the nickname from one raw post-message string,
 * each in try-pattern style.
 */
namespace Mobile.Infrastructure.Automate.PostMessages
{
	public interface IPostMessageParser
	{
		bool TryParseMessageType(string message, out PostMessageType messageType);

		bool TryParseAlgorithmId(string message, out int algorithmId);

		bool TryParseNickname(string message, out string nickname);
	}
}
