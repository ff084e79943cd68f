/*
 * Command interface that adds no members of its own to IMobileCommand.
 */
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex
{
    public interface IOpenMyElronexCommand : IMobileCommand
    {
    }
}
