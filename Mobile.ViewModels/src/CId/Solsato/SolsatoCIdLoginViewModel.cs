/*
 * Implements the Solsato login screen by reusing the shared CId login view model, with only two
 * changes. It turns off the base class's opened-event tracking on creation; the host
 * authentication page reports that event when it switches to this view. Its create-account action
 * switches the host page to sign-up instead of navigating to another page. Otherwise the
 * constructor only passes its dependencies to the base class and keeps the host's navigation
 * provider.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Domain.Connection;
using Mobile.Domain.Invite;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.Analytic;
using Mobile.Domain.MaintenanceMode;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato;

/// <summary>
/// Contextual export under the interface; the host page obtains it through a factory that supplies
/// the navigation provider as the first argument.
/// </summary>
[Export(InstanceKind.Contextual, typeof(ISolsatoCIdLoginViewModel))]
public sealed class SolsatoCIdLoginViewModel : CIdLoginViewModel, ISolsatoCIdLoginViewModel
{
    /// <summary>
    /// The host page that owns both the login and the sign-up screens; only the create-account
    /// action uses it.
    /// </summary>
    private readonly ISolsatoAuthenticationViewModelNavigationProvider _solsatoAuthenticationViewModelNavigationProvider;

    /// <summary>
    /// Apart from the navigation provider, each dependency goes unchanged to the base constructor.
    /// The validator is the shared login validator, so email and password rules match the other
    /// login screens.
    /// </summary>
    public SolsatoCIdLoginViewModel(
        [NotNull] ISolsatoAuthenticationViewModelNavigationProvider solsatoAuthenticationViewModelNavigationProvider,
        [NotNull] IBuildConfiguration buildConfiguration,
        [NotNull] IConnectionManager connectionManager,
        [NotNull] IFullScreenProgressService fullScreenProgressService,
        [NotNull] IDialogService dialogService,
        [NotNull] IBrowserService browserService,
        [NotNull] IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
        [NotNull] ICIdAuthenticationViewModelMementoService cIdAuthenticationViewModelMementoService,
        [NotNull] CIdLoginViewModelValidator validator,
        [NotNull] IThirdPartyAuthenticationService thirdPartyAuthenticationService,
        [NotNull] INavigationService navigationService,
        [NotNull] IMaintenanceModeInfoService maintenanceModeInfoService,
        [NotNull] ILoginScreenService loginScreenService,
        [NotNull] Lazy<IAnalyticService> lazyAnalyticService,
        [NotNull] IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory,
        [NotNull] ICurrentCultureService currentCultureService,
        [NotNull] IMainThreadDispatcher mainThreadDispatcher,
        [NotNull] IPlatformKindProvider platformKindProvider,
        [NotNull] INavigationCommandFactory navigationCommandFactory,
        [NotNull] IStartupBackStackConfigurationFactory startupBackStackConfigurationFactory,
        [NotNull] IStartupLinkProvider startupLinkProvider,
        [NotNull] IValidationAdapterFactory validationAdapterFactory,
        [NotNull] IFactory<ISendTroubleshootingOnSpecificDeviceRotationsService> troubleshootFactory,
        [NotNull] IPrivacyPolicyService privacyPolicyService,
        [NotNull] IShowPartnerTabOnAttributionStatusProvider showPartnerTabOnAttributionStatusProvider) : base(buildConfiguration,
                                                                                                               connectionManager,
                                                                                                               fullScreenProgressService,
                                                                                                               dialogService,
                                                                                                               browserService,
                                                                                                               troubleshootingClickCommandFactory,
                                                                                                               cIdAuthenticationViewModelMementoService,
                                                                                                               validator,
                                                                                                               thirdPartyAuthenticationService,
                                                                                                               navigationService,
                                                                                                               maintenanceModeInfoService,
                                                                                                               loginScreenService,
                                                                                                               lazyAnalyticService,
                                                                                                               selectLanguageControlViewModelFactory,
                                                                                                               currentCultureService,
                                                                                                               mainThreadDispatcher,
                                                                                                               platformKindProvider,
                                                                                                               navigationCommandFactory,
                                                                                                               startupBackStackConfigurationFactory,
                                                                                                               startupLinkProvider,
                                                                                                               validationAdapterFactory,
                                                                                                               troubleshootFactory,
                                                                                                               privacyPolicyService,
                                                                                                               showPartnerTabOnAttributionStatusProvider)
    {
        // Construction must happen on the main thread, as for the host page and the sibling
        // sign-up screen.
        ThreadAssert.IsMain();

        _solsatoAuthenticationViewModelNavigationProvider = solsatoAuthenticationViewModelNavigationProvider;
    }

    /// <summary>
    /// Getter without setter, so it returns false and turns off the base class's tracking on
    /// creation. The host page calls TrackOpenedEvent on this instance whenever it switches to the
    /// login view.
    /// </summary>
    protected override bool IsTrackOpenedEventOnCreateEnabled { get; }

    /// <summary>
    /// Changes the host's IsLoginView to false, which shows the sign-up screen and reports its
    /// opened event, all within the same host page.
    /// </summary>
    protected override void CreateAccount() => _solsatoAuthenticationViewModelNavigationProvider.NavigateToSignUp();
}
