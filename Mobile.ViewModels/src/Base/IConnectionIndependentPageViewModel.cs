/*
 * Member-less marker interface extending INavigatableViewModel; implementing it is the whole
 * contract.
 */
namespace Mobile.ViewModels.Base
{
    public interface IConnectionIndependentPageViewModel : INavigatableViewModel
    {
    }
}
