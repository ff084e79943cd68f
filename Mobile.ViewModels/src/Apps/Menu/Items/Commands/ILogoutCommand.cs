/*
 * Command interface for logging out that adds nothing to IMobileCommand.
 */
using System.Threading.Tasks;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands
{
    public interface ILogoutCommand : IMobileCommand
    {
    }
}
