/*
 * Decides whether the app must redirect away from the automate flow. It waits for the enablement
 * provider to be ready and returns false at once if the feature is enabled. Otherwise it shows a
 * full-screen loader while waiting for enablement, and returns true only if the feature is still
 * disabled afterwards.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Automate;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Services.Progress;

namespace Mobile.ViewModels.Services
{
    [Export(InstanceKind.Singleton, typeof(IAutomaticRedirectionFromAutomateTargetProvider))]
    public class AutomaticRedirectionFromAutomateTargetProvider : IAutomaticRedirectionFromAutomateTargetProvider
    {
        private readonly IAutomateAppEnabilityProvider _automateAppEnabilityProvider;
        private readonly IFullScreenProgressService _fullScreenProgressService;

        public AutomaticRedirectionFromAutomateTargetProvider(IAutomateAppEnabilityProvider automateAppEnabilityProvider, IFullScreenProgressService fullScreenProgressService)
        {
            _automateAppEnabilityProvider = automateAppEnabilityProvider;
            _fullScreenProgressService = fullScreenProgressService;
        }

        public async Task<bool> CheckIfRedirectionFromAutomateNeeded(IPublicCancellationToken cancellationToken)
        {
            // IsEnabled is read only after readiness completes, so the first check does not see an
            // uninitialised state.
            await _automateAppEnabilityProvider.ReadyAsync(cancellationToken);

            if (_automateAppEnabilityProvider.IsEnabled)
            {
                return false;
            }

            var progressIndicator = _fullScreenProgressService.DisplayLoader();

            try
            {
                await _automateAppEnabilityProvider.TryWaitForBecomeEnabled(cancellationToken);
            }
            finally
            {
                // Runs in finally so the loader is stopped even when the wait throws, for example
                // on cancellation.
                progressIndicator.Stop();
            }

            // The wait returns no result, so the state is read again to learn whether enablement
            // arrived.
            if (_automateAppEnabilityProvider.IsEnabled)
            {
                return false;
            }

            return true;
        }
    }
}
