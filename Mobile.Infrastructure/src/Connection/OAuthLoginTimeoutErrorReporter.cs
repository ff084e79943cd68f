/*
 * Shows a "something wrong" dialog when a CID login times out and broker OAuth is enabled in the
 * build configuration. It subscribes to LoginError on construction and unsubscribes in Dispose.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.ViewModels.CId.WebView;

namespace Mobile.Infrastructure.Connection;

[Export]
public sealed class OAuthLoginTimeoutErrorReporter : IDisposable
{
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
    private readonly IOAuthErrorDialogService _oAuthErrorDialogService;

    public OAuthLoginTimeoutErrorReporter(
        ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
        IBuildConfiguration buildConfiguration,
        IOAuthErrorDialogService oAuthErrorDialogService)
    {
        _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
        _buildConfiguration = buildConfiguration;
        _oAuthErrorDialogService = oAuthErrorDialogService;
        _cIdMainConnectionStatusProvider.LoginError += OnLoginError;
    }

    public void Dispose()
    {
        _cIdMainConnectionStatusProvider.LoginError -= OnLoginError;
    }

    private void OnLoginError(Error error)
    {
        // With broker OAuth disabled the handler does nothing, and the error is not even logged.
        if (!_buildConfiguration.IsBrokerOAuthEnabled)
        {
            return;
        }

        _logger.Info(error.ToString());
        // Only a CIdConnectionError with TimeoutExpired set opens the dialog, with the
        // AfterError.GoBack follow-up. Every other error is only logged above.
        if (error is CIdConnectionError { TimeoutExpired: true })
        {
            _oAuthErrorDialogService.ShowSomethingWrong(IOAuthErrorDialogService.AfterError.GoBack);
        }
    }

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(OAuthLoginTimeoutErrorReporter));
}
