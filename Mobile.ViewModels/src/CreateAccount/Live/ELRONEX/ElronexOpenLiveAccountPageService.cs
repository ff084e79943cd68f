/*
 * Live-account page service for Elronex builds. It opens the create-account page through the
 * Elronex browser service in live mode and always reports that the create-account tab opens a web
 * page. It allows creation only once the settings section is ready and permits additional live
 * accounts. Its ready status wraps that one settings source.
 */
using Core.GuiSettings.Model.AccountCreation;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.ELRONEX;
using Mobile.Domain.GuiSettings;

namespace Mobile.ViewModels.CreateAccount.Live.ELRONEX
{
	public sealed class ElronexOpenLiveAccountPageService : ReadyStatusWrapper, IOpenLiveAccountPageService
	{
		[NotNull] private readonly IElronexBrowserService _browserService;
		[NotNull] private readonly IGuiSettings<CreateLiveAccountSettingsSection> _createLiveAccountSettings;

		public ElronexOpenLiveAccountPageService(
			[NotNull] IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
			[NotNull] IElronexBrowserService browserService) : base(createLiveAccountSettings)
		{
			_createLiveAccountSettings = createLiveAccountSettings;
			_browserService = browserService;
		}

		public void ShowOpenLiveAccountPage()
		{
			_browserService.ShowCreateAccountPage(EnvironmentType.Live);
		}

		public bool IsLiveAccountCreationAllowed =>
			_createLiveAccountSettings.IsReady && _createLiveAccountSettings.Section.AllowCreationOfAdditionalLiveAccounts;

		public bool CreateAccountTabOpensWebPage => true;
	}
}
