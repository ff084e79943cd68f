/*
 * Demo account page service for the broker build that opens account creation as a web page. The
 * page is shown through the broker browser service for the demo environment. Creating a demo
 * account is allowed only once the demo settings are ready and permit additional demo accounts.
 */
using System.Threading.Tasks;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.ELRONEX;
using Mobile.Domain.GuiSettings;

namespace Mobile.ViewModels.CreateAccount.Demo.ELRONEX
{
	public sealed class ElronexOpenDemoAccountPageService
		: ReadyStatusWrapper,
			IOpenDemoAccountPageService
	{
		private readonly IGuiSettings<CreateDemoAccountSettingsSection> _createDemoAccountSettings;
		private readonly IElronexBrowserService _elronexBrowserService;

		/// <summary>
		/// The demo settings object is handed to the ReadyStatusWrapper base as the status it
		/// wraps.
		/// </summary>
		public ElronexOpenDemoAccountPageService(IGuiSettings<CreateDemoAccountSettingsSection> createDemoAccountSettings,
			IElronexBrowserService elronexBrowserService)
			: base(createDemoAccountSettings)
		{
			_createDemoAccountSettings = createDemoAccountSettings;
			_elronexBrowserService = elronexBrowserService;
		}

		public bool CreateAccountTabOpensWebPage => true;

		public Task ShowOpenDemoAccountPage() => _elronexBrowserService.ShowCreateAccountPage(EnvironmentType.Demo);

		/// <summary>
		/// The &amp;&amp; stops at IsReady, so Section is read only after the settings are ready;
		/// while they are not ready, creation counts as not allowed.
		/// </summary>
		public bool IsDemoAccountCreationAllowed => _createDemoAccountSettings.IsReady && _createDemoAccountSettings.Section.AllowCreationOfAdditionalDemoAccounts;
	}
}
