using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.Navigation
{
    public interface INavigationCommand : IMobileCommand
    {
    }

    /// <summary>A navigation command that opens a page of TViewModel.</summary>
    public interface INavigationCommand<TViewModel> : INavigationCommand
    {
    }
}
