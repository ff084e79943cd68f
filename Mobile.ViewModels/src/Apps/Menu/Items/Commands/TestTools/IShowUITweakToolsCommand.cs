/*
 * Test tool command interface for showing the UI tweak tools, adding no members.
 */
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    public interface IShowUITweakToolsCommand : IMobileCommand
    {
    }
}
