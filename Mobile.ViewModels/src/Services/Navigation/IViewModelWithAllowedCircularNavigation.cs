
/*
 * An empty marker interface; it declares no members for implementers.
 */
namespace Mobile.ViewModels.Services.Navigation
{
    public interface IViewModelWithAllowedCircularNavigation
    {
    }
}
