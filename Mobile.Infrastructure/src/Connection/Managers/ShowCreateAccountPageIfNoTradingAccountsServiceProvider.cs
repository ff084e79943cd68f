/*
 * Picks one implementation of the create-account-page service when it is built, based on the build
 * configuration, and forwards every member to it. Non-Elronex builds get
 * ShowCreateAccountPageIfNoTradingAccountsService with the full set of dependencies. Elronex
 * builds get the Elronex variant, which uses only the account repository, navigation and EULA
 * services. Events use custom add and remove accessors, so subscribers attach directly to the
 * chosen implementation's events. IsReady and IsReadyChangedEvent are read straight through, and
 * Dispose disposes the inner service.
 */
using System;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.PELLARO;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Managers;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Social;
using Mobile.Infrastructure.AgreementConfirm;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Connection.Managers.Elronex;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Connection.Managers;

[Export(typeof(IShowCreateAccountPageIfNoTradingAccountsService))]
public sealed class ShowCreateAccountPageIfNoTradingAccountsServiceProvider : IShowCreateAccountPageIfNoTradingAccountsService
{
    /// <summary>
    /// Assigned exactly once by one of the two constructor branches and never replaced.
    /// </summary>
    private readonly IShowCreateAccountPageIfNoTradingAccountsService _implementation;

    public ShowCreateAccountPageIfNoTradingAccountsServiceProvider(
        ILoginableLinkedAccountRepository cloudCredentialsRepository,
        IGuiSettings<PELLAROSettingsSection> guiSettings,
        IGuiSettings<BrokerOAuthSettingsSection> brokerOAuthSettings,
        IForegroundApplicationState foregroundApplicationState,
        ISingularAsyncOperationFactory singularAsyncOperationFactory,
        ICreateFirstAccountInBrowserDialogService createFirstAccountInBrowserDialogService,
        ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
        IBuildConfiguration buildConfiguration,
        IOpenDemoAccountPageService openDemoAccountPageService,
        IOpenLiveAccountPageService openLiveAccountPageService,
        ITopViewModelService topViewModelService,
        IMainThreadDispatcher mainThreadDispatcher,
        ISponsorInfoRepository sponsorInfoRepository,
        INavigationService navigationService,
        IEulaConfirmationService eulaConfirmationService)
    {
        IShowCreateAccountPageIfNoTradingAccountsService showCreateAccountPageIfNoTradingAccountsService;

        // The choice is made once at construction. A build with IsElronexBroker set gets the
        // reduced implementation, which ignores the GUI settings, dialogs and the foreground
        // state.
        if (!buildConfiguration.IsElronexBroker)
        {
            // Every constructor dependency except navigationService goes to this implementation.
            showCreateAccountPageIfNoTradingAccountsService = new ShowCreateAccountPageIfNoTradingAccountsService(
                cloudCredentialsRepository,
                guiSettings,
                brokerOAuthSettings,
                foregroundApplicationState,
                singularAsyncOperationFactory,
                createFirstAccountInBrowserDialogService,
                cIdMainConnectionStatusProvider,
                buildConfiguration,
                openDemoAccountPageService,
                openLiveAccountPageService,
                topViewModelService,
                mainThreadDispatcher,
                sponsorInfoRepository,
                eulaConfirmationService);

            _implementation = showCreateAccountPageIfNoTradingAccountsService;

            // Returning here keeps the Elronex implementation from also being built.
            return;
        }

        // The Elronex constructor runs its readiness check at once, so it may already change the
        // navigation back stack during this call.
        showCreateAccountPageIfNoTradingAccountsService = new ElronexShowCreateAccountPageIfNoTradingAccountsService(cloudCredentialsRepository, navigationService, eulaConfirmationService);

        _implementation = showCreateAccountPageIfNoTradingAccountsService;
    }

    public bool IsReady => _implementation.IsReady;

    /// <summary>
    /// Handlers are stored on the implementation, so removing one needs the same delegate instance
    /// that was added.
    /// </summary>
    public event Action IsReadyChanged
    {
        add => _implementation.IsReadyChanged += value;
        remove => _implementation.IsReadyChanged -= value;
    }

    /// <summary>
    /// Returns the implementation's own event object, not a wrapper.
    /// </summary>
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

    /// <summary>
    /// Both calls are forwarded as they are; the Elronex implementation ignores them.
    /// </summary>
    public void StopRespondingToNavigationEvents()
    {
        _implementation.StopRespondingToNavigationEvents();
    }

    public void StartRespondingToNavigationEvents()
    {
        _implementation.StartRespondingToNavigationEvents();
    }

    /// <summary>
    /// The provider holds no subscriptions of its own, so disposing the implementation is all the
    /// cleanup there is.
    /// </summary>
    public void Dispose()
    {
        _implementation.Dispose();
    }
}
