/*
 * Single-method contract that parses a message string and executes the resulting action.
 */
namespace Mobile.Infrastructure.Automate.PostMessages
{
    public interface IInvitePostMessageHandler
    {
        void ParseAndExecuteAction(string message);
    }
}
