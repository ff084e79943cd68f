
/*
 * Separator kind of broker selector view model; it adds no members.
 */
namespace Mobile.ViewModels.CreateAccount
{
    public interface IBrokerSeparatorSelectorViewModel : IBrokerSelectorViewModel
    {
    }
}
