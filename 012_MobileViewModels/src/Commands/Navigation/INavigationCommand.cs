using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.Navigation
{
    public interface INavigationCommand : IMobileCommand
    {
    }
}
