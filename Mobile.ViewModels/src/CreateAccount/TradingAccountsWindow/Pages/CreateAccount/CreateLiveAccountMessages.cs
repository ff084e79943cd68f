/*
 * Gives the live account failure message, which asks the user to contact the broker.
 */
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.CreateAccount.TradingAccountsWindow.Pages.CreateAccount
{
	public class CreateLiveAccountMessages : ICreateLiveAccountMessages
	{
		public string CanNotCreateAccount => MobileStrings.CannotCreateLiveAccountContactBroker;
	}
}
