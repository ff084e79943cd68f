/*
 * Broker selector entry for a single broker, with a title, logo, configuration and flags.
 * IsFirstInGroup is its only settable member and is left to whatever arranges the list.
 */
using Core.BrokerConfiguration;
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.ViewModels.CreateAccount
{
	public interface IBrokerItemSelectorViewModel : IBrokerSelectorViewModel
	{
		string BrokerTitle { get; }
		bool IsCopyEnabled { get; }
		bool IsFeaturedBroker { get; }
		IBrokerLogoViewModel BrokerLogoViewModel { get; }
		IBrokerConfiguration Configuration { get; }

		bool IsFirstInGroup { get; set; }
	}
}
