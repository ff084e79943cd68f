
/*
 * Empty service contract for console commands. It declares no members.
 */
namespace Mobile.ViewModels.TestTools.Logs
{
    public interface IConsoleCommandService
    {
    }
}
