/*
 * Gives the rest of the app a single shared open-live-account service and forwards each member to
 * a concrete service picked at construction. Elronex builds get the Elronex service, and all other
 * builds get the general service built from the full set of dependencies. Ready-state events are
 * passed straight through to the chosen service.
 */
using System;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using Core.Tools.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.Analytic;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.CId.ELRONEX;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Social;
using Mobile.ViewModels.CreateAccount.Live.ELRONEX;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CreateAccount.Live
{
	/// <summary>
	/// The only exported service for this interface; the concrete service is chosen once at
	/// construction, so IsElronexBroker is read a single time.
	/// </summary>
	[Export(typeof(IOpenLiveAccountPageService), InstanceKind.SingleInstance)]
	public sealed class OpenLiveAccountPageServiceProvider : IOpenLiveAccountPageService
	{
		[NotNull] private readonly IOpenLiveAccountPageService _implementation;

		public OpenLiveAccountPageServiceProvider(
			[NotNull] IElronexBrowserService elronexBrowserService,
			[NotNull] IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
			[NotNull] INavigationService navigationService,
			[NotNull] IBrowserService browserService,
			[NotNull] IAnalyticService analyticService,
			[NotNull] IBuildConfiguration buildConfiguration,
			[NotNull] IRequestOneTimeAuthTokenService requestOneTimeAuthTokenService,
			[NotNull] IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded,
			[NotNull] ICIdOAuthUrlService cIdUrlService,
			[NotNull] IDialogService dialogService,
			[NotNull] IGuiSettings<BrokerOAuthSettingsSection> brokerOAuthSettings,
			[NotNull] ISingularAsyncOperationFactory singularAsyncOperationFactory,
			[NotNull] IAskUserForReloginService askUserForReloginService,
			[NotNull] ISponsorInfoRepository sponsorInfoRepository,
			[NotNull] IOAuthBrowserService oAuthBrowserService)
		{
			// The Elronex service is built from the live account settings and its own browser
			// service alone.
			if (buildConfiguration.IsElronexBroker)
			{
				_implementation = new ElronexOpenLiveAccountPageService(createLiveAccountSettings, elronexBrowserService);
			}
			else
			{
				// Every dependency except the Elronex browser service goes to the general service,
				// which builds its own singular operation from the factory.
				_implementation = new OpenLiveAccountPageService(createLiveAccountSettings, navigationService, browserService,
					analyticService, buildConfiguration, requestOneTimeAuthTokenService,
					addParametersToUrlServiceIfNeeded, cIdUrlService, dialogService, brokerOAuthSettings,
					singularAsyncOperationFactory, askUserForReloginService, sponsorInfoRepository,  oAuthBrowserService);
			}
		}

		/// <summary>
		/// Reflects the chosen service's wrapped settings: only the live-account settings for
		/// Elronex, and both the live-account and OAuth settings otherwise.
		/// </summary>
		public bool IsReady => _implementation.IsReady;

		/// <summary>
		/// The custom add and remove accessors attach handlers directly to the chosen service, so
		/// its events reach subscribers without the provider relaying them.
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

		public bool IsLiveAccountCreationAllowed => _implementation.IsLiveAccountCreationAllowed;
		public bool CreateAccountTabOpensWebPage => _implementation.CreateAccountTabOpensWebPage;

		/// <summary>
		/// Forwards to the chosen service; for the general service this starts its async flow and
		/// returns at once.
		/// </summary>
		public void ShowOpenLiveAccountPage()
		{
			_implementation.ShowOpenLiveAccountPage();
		}
	}
}
