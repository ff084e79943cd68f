using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TestTools.GC;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    public interface ICollectGarbageCommand : IMobileCommand
    {
    }
}
