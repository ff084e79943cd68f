/*
 * Decides whether the Eula screen has to be shown and pushes it onto navigation when possible.
 * Through IsReady it reports whether no Eula confirmation is outstanding.
 * TryShowAgreementConfirmation reruns the whole decision once at construction and on five
 * triggers: the agreement repository's readiness changing, the repository reporting a
 * confirmation, the startup handler navigating anywhere except login, the USA residency service's
 * readiness changing, and any navigation ending. While a confirmation is pending, readiness stays
 * false, and the push waits until a navigatable screen is on top, no authentication screen is in
 * the back stack and the broker is not suspended.
 */
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.AgreementConfirmation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Broker;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.ViewModels.AgreementConfirm;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.AgreementConfirm
{
    [Export(typeof(IEulaConfirmationService))]
    public sealed class EulaConfirmationService : ReadyStatusProviderBase, IEulaConfirmationService
    {
        private readonly IAgreementConfirmationRepository _agreementConfirmationRepository;
        private readonly IApplicationStartupHandler _applicationStartupHandler;
        private readonly IBackStackInformationService _backStackInformationService;
        private readonly IBrokerIsSuspendedProvider _brokerIsSuspendedProvider;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly INavigationService _navigationService;
        private readonly ITopViewModelService _topViewModelService;
        private readonly IUsaResidentConfirmationService _usaResidentConfirmationService;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(EulaConfirmationService));

        public EulaConfirmationService(
            IBuildConfiguration buildConfiguration,
            IAgreementConfirmationRepository agreementConfirmationRepository,
            IBackStackInformationService backStackInformationService,
            IApplicationStartupHandler applicationStartupHandler,
            INavigationService navigationService,
            IUsaResidentConfirmationService usaResidentConfirmationService,
            ITopViewModelService topViewModelService,
            IBrokerIsSuspendedProvider brokerIsSuspendedProvider)
        {
            _navigationService = navigationService;
            _usaResidentConfirmationService = usaResidentConfirmationService;
            _topViewModelService = topViewModelService;
            _brokerIsSuspendedProvider = brokerIsSuspendedProvider;
            _applicationStartupHandler = applicationStartupHandler;
            _buildConfiguration = buildConfiguration;
            _agreementConfirmationRepository = agreementConfirmationRepository;
            _backStackInformationService = backStackInformationService;

            // Every trigger calls the same parameterless check, so each event only causes a fresh
            // evaluation of the current state.
            _agreementConfirmationRepository.IsReadyChanged += TryShowAgreementConfirmation;
            _agreementConfirmationRepository.Confirmed += TryShowAgreementConfirmation;

            _applicationStartupHandler.NavigatesEverywhereExceptLoginScreen += TryShowAgreementConfirmation;

            _usaResidentConfirmationService.IsReadyChanged += TryShowAgreementConfirmation;
            _navigationService.NavigationEnded += TryShowAgreementConfirmation;

            // Evaluates once after subscribing, so a state that is already settled is reflected
            // without waiting for an event.
            TryShowAgreementConfirmation();
        }

        private void TryShowAgreementConfirmation()
        {
            _logger.Info($"{nameof(TryShowAgreementConfirmation)}");

            // USA residency readiness gates everything below. Until it is ready, this service
            // stays not ready, even when the build needs no agreement confirmation.
            if (!_usaResidentConfirmationService.IsReady)
            {
                _logger.Info("UsaResidentConfirmationService is not ready");

                IsReady = false;
                return;
            }

            if (!_buildConfiguration.AgreementNeedConfirm)
            {
                _logger.Info($"{nameof(_buildConfiguration.AgreementNeedConfirm)} is false");

                IsReady = true;
                return;
            }

            // An Eula screen already in the back stack means the screen has been pushed, and
            // stopping here prevents a second push. Readiness stays false until that screen leaves
            // the stack and NavigationEnded reruns this check.
            if (_backStackInformationService.ContainsAnyAssignableType(typeof(IEulaViewModel)))
            {
                _logger.Info("Already on Eula screen");

                IsReady = false;
                return;
            }

            if (!_agreementConfirmationRepository.IsReady)
            {
                _logger.Info("AgreementConfirmationRepository is not ready");

                IsReady = false;
                return;
            }

            // The repository drops Eula from this list once it has been confirmed. After the Eula
            // screen is gone from the back stack, a rerun then finds nothing pending and sets
            // ready.
            var hasNeverConfirmedAgreements = _agreementConfirmationRepository.GetAgreementsForConfirmation().Any(agreementType => agreementType == AgreementType.Eula);

            if (!hasNeverConfirmedAgreements)
            {
                _logger.Info("No need to confirm Eula");

                IsReady = true;
                return;
            }

            // From here on a confirmation is pending, so readiness is false whether or not the
            // screen is pushed now. The checks below only decide whether pushing is possible yet.
            IsReady = false;

            // No navigatable screen is on top yet, so the push waits for a later trigger such as
            // NavigationEnded.
            if (_topViewModelService.TypeOfNavigatableViewModel == null)
            {
                return;
            }

            // The Eula screen is not pushed while an authentication screen is in the back stack. A
            // later trigger retries once it is gone.
            if (_backStackInformationService.ContainsAnyAssignableType(typeof(IAuthenticationViewModelBase)))
            {
                _logger.Info($"On {nameof(IAuthenticationViewModelBase)} screen");
                return;
            }

            // While the current broker is suspended the screen is not shown, and readiness stays
            // false.
            if (_brokerIsSuspendedProvider.IsCurrentBrokerSuspended())
            {
                _logger.Info($"Current broker is suspended");
                return;
            }

            _logger.Info("Showing Eula screen");

            _navigationService.Push(typeof(IEulaViewModel));
        }

        public void Dispose()
        {
            _agreementConfirmationRepository.IsReadyChanged -= TryShowAgreementConfirmation;
            _agreementConfirmationRepository.Confirmed -= TryShowAgreementConfirmation;

            _applicationStartupHandler.NavigatesEverywhereExceptLoginScreen -= TryShowAgreementConfirmation;

            _usaResidentConfirmationService.IsReadyChanged -= TryShowAgreementConfirmation;
            _navigationService.NavigationEnded -= TryShowAgreementConfirmation;
        }
    }
}
