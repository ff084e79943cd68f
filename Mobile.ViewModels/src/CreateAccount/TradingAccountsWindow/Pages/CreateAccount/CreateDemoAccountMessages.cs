/*
 * Gives the demo account message shown when creating an account fails.
 */
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.CreateAccount.TradingAccountsWindow.Pages.CreateAccount
{
	public class CreateDemoAccountMessages : ICreateDemoAccountMessages
	{
		public string CanNotCreateAccount => MobileStrings.CouldNotCreateAccountErrorCode2;
	}
}
