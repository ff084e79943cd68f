/*
 * Sends a registration analytics event the first time an account authenticates. It listens for
 * auth events from the main connection status provider and, when the build enables that analytics,
 * passes the current registration method to the app events logger. As a singleton it subscribes in
 * its constructor and unsubscribes in Dispose.
 */
namespace Mobile.ViewModels.CId
{
    using Core.Container.Attributes;
    using Domain.Application.Configuration;
    using Domain.CId;
    using Domain.CId.Authentication;
    using Domain.Connection;
    using Services.Analytic;
    using System;

    [Export(InstanceKind.Singleton, typeof(ICIdAccountRegistrationObserver))]
    public class CIdAccountRegistrationObserver : ICIdAccountRegistrationObserver, IDisposable
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICurrentRegistrationMethodService _currentRegistrationMethodService;
        private readonly IFacebookAppEventsLogger _facebookAppEventsLogger;

        public CIdAccountRegistrationObserver(
            ICurrentRegistrationMethodService currentRegistrationMethodService,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IFacebookAppEventsLogger facebookAppEventsLogger,
            IBuildConfiguration buildConfiguration)
        {
            _currentRegistrationMethodService = currentRegistrationMethodService;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _facebookAppEventsLogger = facebookAppEventsLogger;
            _buildConfiguration = buildConfiguration;

            _cIdMainConnectionStatusProvider.AuthEventReceived += OnAuthEventReceived;
        }

        /// <summary>
        /// Both guards must pass: the event must be a first authentication and the build must allow
        /// the analytics. A repeat login or a disabled build sends nothing.
        /// </summary>
        private void OnAuthEventReceived(CIdAuthEventArgs cIdAuthEventArgs)
        {
            if (!cIdAuthEventArgs.IsFirstAuthentication)
            {
                return;
            }

            if (!_buildConfiguration.SendFacebookAnalytics)
            {
                return;
            }

            // Read when the event arrives, so it reflects whatever method the registration service
            // holds at that moment.
            CIdAccountRegistrationMethod registrationMethod = _currentRegistrationMethodService.RegistrationMethod;
            _facebookAppEventsLogger.SendRegistrationEvent(registrationMethod);
        }

        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.AuthEventReceived -= OnAuthEventReceived;
        }
    }
}
