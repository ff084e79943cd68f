/*
 * Extends the base USA-resident confirmation service, passing most dependencies to the base class.
 * It tries to show the agreement confirmation once at construction and again each time the startup
 * handler raises NavigatesEverywhereExceptLoginScreen, passing a label for the caller. Whether an
 * authentication or confirmation view is showing is answered by searching the back stack for view
 * models assignable to either of the two interface types. Dispose detaches the startup handler
 * before disposing the base.
 */
using System.Threading.Tasks;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Geo;
using Mobile.Domain.Connection;
using Mobile.Domain.Persistence;
using Mobile.Domain.Services;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Threading;
using Mobile.Domain.Application;

namespace Mobile.Droid.Infrastructure.Services
{
  public sealed class DroidUsaResidentConfirmationService : UsaResidentConfirmationServiceBase
  {
    private readonly IApplicationStartupHandler _applicationStartupHandler;
    private readonly IBackStackInformationService _backStackInformationService;

    public DroidUsaResidentConfirmationService(IGeoIpCountryRepository geoIpCountryRepository, IDialogService dialogService, IBackStackInformationService backStackInformationService, IApplicationStartupHandler applicationStartupHandler, IKillApplicationService killApplicationService, ISingularAsyncOperationFactory singularAsyncOperationFactory, IUIThreadDispatcher uiThreadDispatcher, IUsaResidencyPersistenceService usaResidencyPersistenceService, ICIdLoggedInUserService cIdLoggedInUserService, IPersistenceService persistenceService, IFirstAvailableAccountLoggedInService firstAvailableAccountLoggedInService)
      : base(geoIpCountryRepository, dialogService, killApplicationService, singularAsyncOperationFactory, uiThreadDispatcher, usaResidencyPersistenceService, cIdLoggedInUserService, persistenceService, firstAvailableAccountLoggedInService)
    {
      _applicationStartupHandler = applicationStartupHandler;
      _backStackInformationService = backStackInformationService;

      _applicationStartupHandler.NavigatesEverywhereExceptLoginScreen += ApplicationStartupHandlerOnNavigatesEverywhereExceptLoginScreen;

      // Both fields are assigned first, so if this call reaches the override below,
      // _backStackInformationService is already set.
      TryShowAgreementConfirmation(".ctor");
    }

    private void ApplicationStartupHandlerOnNavigatesEverywhereExceptLoginScreen() => TryShowAgreementConfirmation(nameof(ApplicationStartupHandlerOnNavigatesEverywhereExceptLoginScreen));

    /// <summary>
    /// The back-stack check is synchronous, so its result is wrapped in an already-completed task.
    /// </summary>
    protected override Task<bool> ShowsAuthenticationOrConfirmationView()
    {
      return Task.FromResult(_backStackInformationService.ContainsAnyAssignableType(typeof(IAuthenticationViewModelBase), typeof(IModelessConfirmationDialogFragmentViewModel)));
    }

    public override void Dispose()
    {
      // Detaching first stops startup events from starting new attempts while the base is
      // disposed.
      _applicationStartupHandler.NavigatesEverywhereExceptLoginScreen -= ApplicationStartupHandlerOnNavigatesEverywhereExceptLoginScreen;
      base.Dispose();
    }
  }
}
