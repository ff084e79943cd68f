/*
 * Takes one raw post-message string, parses it and executes the action it yields.
 */
namespace Mobile.Infrastructure.Automate.PostMessages
{
	public interface IPostMessageHandler
	{
		void ParseAndExecuteAction(string message);
	}
}
