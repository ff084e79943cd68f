/*
 * Takes a message string, parses it and carries out the action it describes.
 */
namespace Mobile.Infrastructure.Automate.PostMessages
{
    public interface IAlgoPostMessageHandler
    {
        void ParseAndExecuteAction(string message);
    }
}
