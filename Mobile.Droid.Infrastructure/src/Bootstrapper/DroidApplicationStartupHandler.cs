/*
 * Adds Android steps to the shared startup handler. Before each base navigation, it snapshots
 * whether a KYC document photo capture had been started. It reports an error if the detector says
 * the app was killed while the media picker was running, and then clears the stored photo flag.
 * When IsPlatformSpecificNavigationNeeded returns that snapshot as true,
 * DoPlatformSpecificNavigation sends the user to account activation in the trade app, with
 * BackUserToDocumentUploading set.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain;
using Mobile.Domain.Analytic;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId;
using Mobile.Domain.Tutorial;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories;
using Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers;
using Mobile.Infrastructure.Partner;
using Mobile.Infrastructure.Server.Repositories.Social.InviteLinks;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Sections.Final.Persistence;
using Mobile.ViewModels.Services.AutoConnect;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.Droid.Infrastructure.Bootstrapper
{
  public sealed class DroidApplicationStartupHandler : ApplicationStartupHandlerBase
  {
    private readonly IErrorReporter _errorReporter;

    private readonly IKycProfileDocumentCommandStorage _kycProfileDocumentCommandStorage;

    private readonly ILastActivityWasMediaPickerWhenAppWasKilledDetector _lastActivityWasMediaPickerWhenAppWasKilledDetector;

    /// <summary>
    /// Snapshot of the stored photo flag. It stays false until NavigateAsync runs.
    /// </summary>
    private bool _isPlatformSpecificNavigationNeeded;

    public DroidApplicationStartupHandler(ISingularAsyncOperationFactory singularAsyncOperationFactory,
      IFullScreenProgressService fullScreenProgressService, Lazy<IAutoConnectService> autoConnectService,
      ILoginScreenService loginScreenService, INavigationService navigationService,
      Lazy<ITopViewModelService> topViewModelService, Lazy<ITutorialAvailabilityValueSource> tutorialAvailabilityValueSource,
      IKycProfileDocumentCommandStorage kycProfileDocumentCommandStorage, ILastActivityWasMediaPickerWhenAppWasKilledDetector lastActivityWasMediaPickerWhenAppWasKilledDetector,
      IErrorReporter errorReporter, Lazy<IStartupBackStackConfigurationFactory> startupBackStackConfigurationFactory,
      Lazy<IStartupLinkProvider> startupLinkProvider, Lazy<IInitialAppTypeProvider> initialAppTypeProvider,
      Lazy<ITrySendTroubleShootingReportService> trySendTroubleShootingReportService, Lazy<IMiriNexDeepLinkIBParametersDetector> miriNexDeepLinkIBParametersDetector,
      Lazy<IPartnerIdLoader> partnerIdLoader, Lazy<IDeepLinkParserFactory> deepLinkParserFactory, Lazy<IAnalyticService> analyticService,
      IStartupSourceProvider startupSourceProvider, IAppStartupTimeUtcHandler appStartupTimeUtcHandler, IBuildConfiguration buildConfiguration) : base(singularAsyncOperationFactory, 
      fullScreenProgressService, autoConnectService, loginScreenService, navigationService, 
      topViewModelService, tutorialAvailabilityValueSource, startupBackStackConfigurationFactory, startupLinkProvider, initialAppTypeProvider, 
      trySendTroubleShootingReportService, miriNexDeepLinkIBParametersDetector, partnerIdLoader, deepLinkParserFactory, analyticService, startupSourceProvider, appStartupTimeUtcHandler, buildConfiguration)
    {
      _kycProfileDocumentCommandStorage = kycProfileDocumentCommandStorage;
      _lastActivityWasMediaPickerWhenAppWasKilledDetector = lastActivityWasMediaPickerWhenAppWasKilledDetector;
      _errorReporter = errorReporter;
    }

    protected override Task NavigateAsync(object deeplink, IPublicCancellationToken cancellationToken)
    {
      // Runs before the base navigation so that the snapshot and the cleanup are in place before
      // navigation starts.
      PreparePlatformSpecificNavigation();

      return base.NavigateAsync(deeplink, cancellationToken);
    }

    private void PreparePlatformSpecificNavigation()
    {
      // Read before Clean, because Clean resets the stored flag and the value would be lost. For
      // example, a stored true becomes snapshot true, and the store is then left false.
      _isPlatformSpecificNavigationNeeded = _kycProfileDocumentCommandStorage.IsGetPhotoStarted;

      // The error is only reported; navigation continues the same way.
      if (_lastActivityWasMediaPickerWhenAppWasKilledDetector.Value)
      {
        _errorReporter.Error($"CTXM-7020. App was killed by the system in time while MediaPickerActivity worked");
      }

      // Resetting here means a later start does not redirect again unless a new photo capture sets
      // the flag.
      Clean();
    }

    private void Clean()
    {
      // Writes only when the flag is set, so no store happens when it is already false.
      if (_kycProfileDocumentCommandStorage.IsGetPhotoStarted)
      {
        _kycProfileDocumentCommandStorage.IsGetPhotoStarted = false;
      }
    }

    protected override bool IsPlatformSpecificNavigationNeeded()
    {
      return _isPlatformSpecificNavigationNeeded;
    }

    protected override void DoPlatformSpecificNavigation()
    {
      // Builds a trade app back stack whose top is the account activation screen.
      IBackStackConfiguration backStackConfiguration =
        BackStackConfigurationFactory.TradeApp.Create<ActivateAccountViewModel>(new ActivateAccountViewModelParameters
        {
          BackUserToDocumentUploading = true
        });

      this.NavigateAndRaiseEvent(backStackConfiguration);
    }
  }
}
