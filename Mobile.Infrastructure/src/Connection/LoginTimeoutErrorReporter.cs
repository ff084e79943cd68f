/*
 * Reports an error when a CID login times out while an authentication screen is on top. The single
 * instance subscribes to the main connection status provider's LoginError event in its constructor
 * and unsubscribes in Dispose. Each error is checked against the authentication-screen value
 * source's current value, so the same timeout on any other screen is not reported.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Connection.ValueSources;

namespace Mobile.Infrastructure.Connection;

[Export(InstanceKind.Single)]
public class LoginTimeoutErrorReporter : IDisposable
{
    private const string CidConnectionExceedsThresholdMessage = "CID connection exceeds threshold";
    private readonly IAuthenticationViewModelShownValueSource _authenticationViewModelShownValueSource;
    private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
    private readonly IErrorReporter _logger;

    public LoginTimeoutErrorReporter(
        ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
        IAuthenticationViewModelShownValueSource authenticationViewModelShownValueSource, IErrorReporter logger)
    {
        _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
        _authenticationViewModelShownValueSource = authenticationViewModelShownValueSource;
        _logger = logger;
        _cIdMainConnectionStatusProvider.LoginError += OnLoginError;
    }

    public void Dispose()
    {
        _cIdMainConnectionStatusProvider.LoginError -= OnLoginError;
    }

    private void OnLoginError(Error error)
    {
        // Both conditions must hold. Any other Error subtype, or a CIdConnectionError whose
        // TimeoutExpired is false, is ignored.
        if (_authenticationViewModelShownValueSource.Value && error is CIdConnectionError { TimeoutExpired: true })
        {
            _logger.Error(CidConnectionExceedsThresholdMessage);
        }
    }
}
