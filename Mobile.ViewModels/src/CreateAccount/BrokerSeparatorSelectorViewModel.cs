/*
 * An empty view model exported as the container's IBrokerSeparatorSelectorViewModel
 * implementation.
 */
namespace Mobile.ViewModels.CreateAccount
{
	using Core.Container.Attributes;
	using Domain.Account;

	[Export(typeof(IBrokerSeparatorSelectorViewModel))]
	public class BrokerSeparatorSelectorViewModel : IBrokerSeparatorSelectorViewModel
	{
	}
}
