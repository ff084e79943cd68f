/*
 * Registered as the singleton IOpenDemoAccountPageService, this provider picks one implementation
 * in its constructor from the build configuration and forwards every member to it. Builds flagged
 * by IsElronexBroker get the web-page variant, which needs only the demo settings and the broker
 * browser service. All other builds get OpenDemoAccountPageService, built from the full set of
 * navigation, auth, dialog, analytics and browser dependencies. Callers only ever see the
 * interface, so readiness, its events, the permission flag and showing the page all come from
 * whichever variant was chosen.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Domain.Analytic;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.CId.ELRONEX;
using Mobile.Domain.GuiSettings;
using Mobile.ViewModels.CreateAccount.Demo.ELRONEX;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CreateAccount.Demo
{
	[Export(InstanceKind.Singleton, typeof(IOpenDemoAccountPageService))]
	public sealed class OpenDemoAccountPageServiceProvider
		: IOpenDemoAccountPageService
	{
		/// <summary>
		/// Set once in the constructor and never replaced, so the chosen variant stays fixed for
		/// the life of the singleton.
		/// </summary>
		private readonly IOpenDemoAccountPageService _implementation;

		/// <summary>
		/// Takes the dependencies of both variants so the container can always build this provider;
		/// those the chosen variant doesn't need go unused.
		/// </summary>
		public OpenDemoAccountPageServiceProvider(
			IGuiSettings<CreateDemoAccountSettingsSection> createDemoAccountSettings,
			IElronexBrowserService elronexBrowserService,
			IBuildConfiguration buildConfiguration,
			IBrowserService browserService,
			INavigationService navigationService,
			IRequestOneTimeAuthTokenService requestOneTimeAuthTokenService,
			IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded,
			ICIdOAuthUrlService cIdUrlService,
			IDialogService dialogService,
			IAnalyticService analyticService,
			IGuiSettings<BrokerOAuthSettingsSection> brokerOAuthSettings,
			IAskUserForReloginService askUserForReloginService,
			IOAuthBrowserService oAuthBrowserService)
		{
			_implementation =
				buildConfiguration.IsElronexBroker
					? new ElronexOpenDemoAccountPageService(createDemoAccountSettings, elronexBrowserService)
					: new OpenDemoAccountPageService(
						buildConfiguration,
						createDemoAccountSettings,
						browserService,
						navigationService,
						requestOneTimeAuthTokenService,
						addParametersToUrlServiceIfNeeded,
						cIdUrlService,
						dialogService,
						analyticService,
						brokerOAuthSettings,
						askUserForReloginService,
						oAuthBrowserService);
		}

		public bool IsReady => _implementation.IsReady;

		/// <summary>
		/// The event accessors forward subscriptions to the inner implementation, so a handler must
		/// be removed with the same delegate it was added with.
		/// </summary>
		public event Action IsReadyChanged
		{
			add => _implementation.IsReadyChanged += value;
			remove => _implementation.IsReadyChanged -= value;
		}

		public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _implementation.IsReadyChangedEvent;

		public event Action Ready
		{
			add => _implementation.Ready += value;
			remove => _implementation.Ready -= value;
		}

		public event Action NotReady
		{
			add => _implementation.NotReady += value;
			remove => _implementation.NotReady -= value;
		}

		public bool IsDemoAccountCreationAllowed => _implementation.IsDemoAccountCreationAllowed;

		public bool CreateAccountTabOpensWebPage => _implementation.CreateAccountTabOpensWebPage;

		public Task ShowOpenDemoAccountPage() => _implementation.ShowOpenDemoAccountPage();
	}
}
