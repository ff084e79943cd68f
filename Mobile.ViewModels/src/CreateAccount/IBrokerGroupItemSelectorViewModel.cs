/*
 * Broker selector entry for a group, identified by its title.
 */
namespace Mobile.ViewModels.CreateAccount
{
	public interface IBrokerGroupItemSelectorViewModel : IBrokerSelectorViewModel
	{
		string Title { get; }
	}
}
