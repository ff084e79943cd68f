using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>Opens the page where the user creates a new trading account.</summary>
    public interface IOpenAccountPageCommand : INavigationCommand
    {
    }
}
