/*
 * Builds the commands of the account management menu and is exported as a single instance. The
 * credentials command comes from a container factory. The profile, sessions and notifications
 * commands are private OpenCIdPageCommand instances. Each of these receives a URL-getter delegate
 * from the CId URL service, the Profile title, an optional follow-up action, and the shared
 * browser service and token factory. Every Create call returns a new command with its own
 * cancellation token, and the caller must dispose it.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Commands.ManageAccount
{
    /// <summary>
    /// Commands of the account management menu. Credentials have their own command (OAuth aware); the
    /// PellaRo profile, sessions and notifications pages open in the browser from their CId URLs.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IManageAccountCommandFactory))]
    public class ManageAccountCommandFactory : IManageAccountCommandFactory
    {
        private readonly IBrowserService _browserService;
        private readonly ICIdUrlService _cIdUrlService;
        /// <summary>
        /// Resolves a new credentials command on each call instead of sharing one instance.
        /// </summary>
        private readonly IFactory<ManageCredentialsCommand> _manageCredentialsCommandFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public ManageAccountCommandFactory(IFactory<ManageCredentialsCommand> manageCredentialsCommandFactory, ICIdUrlService cIdUrlService,
            IBrowserService browserService, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _manageCredentialsCommandFactory = manageCredentialsCommandFactory;
            _cIdUrlService = cIdUrlService;
            _browserService = browserService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public IManageAccountCommand CreateManageCredentialsCommand()
        {
            return _manageCredentialsCommandFactory.Create();
        }

        public IManageAccountCommand CreateManagePellaroCommand()
        {
            // The service method is passed as a delegate, so the URL is requested on each
            // execution, not when the command is built.
            return new OpenCIdPageCommand(_cIdUrlService.GetManagePellaroUrl, MobileStrings.Profile, null, _browserService,
                _privateCancellationTokenFactory);
        }

        /// <summary>
        /// The optional action, when given, runs only after the sessions page was opened
        /// successfully; null means no follow-up.
        /// </summary>
        public IManageAccountCommand CreateManageSessionsCommand(Action additionalAction = null)
        {
            return new OpenCIdPageCommand(_cIdUrlService.GetManageSessionUrl, MobileStrings.Profile, additionalAction, _browserService,
                _privateCancellationTokenFactory);
        }

        public IManageAccountCommand CreateNotificationsCommand()
        {
            return new OpenCIdPageCommand(_cIdUrlService.GetNotificationsUrl, MobileStrings.Profile, null, _browserService,
                _privateCancellationTokenFactory);
        }

        /// <summary>
        /// Requests the page's URL and opens it in the browser; a failed request opens nothing. The
        /// additional action runs after the browser was opened.
        /// </summary>
        private sealed class OpenCIdPageCommand : AsyncMobileCommandBase, IManageAccountCommand
        {
            private readonly Action _additionalAction;
            private readonly IBrowserService _browserService;
            /// <summary>
            /// Receives the command's cancellation token and yields the URL result; it is invoked
            /// anew on every execution.
            /// </summary>
            private readonly Func<IPublicCancellationToken, Task<GetUrlActionResult>> _getUrl;
            private readonly IPrivateCancellationToken _privateCancellationToken;
            private readonly string _title;

            public OpenCIdPageCommand(Func<IPublicCancellationToken, Task<GetUrlActionResult>> getUrl, string title, Action additionalAction,
                IBrowserService browserService, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
                : base(true)
            {
                _getUrl = getUrl;
                _title = title;
                _additionalAction = additionalAction;
                _browserService = browserService;
                // Each command owns its own token, so disposing one command never cancels
                // another's request.
                _privateCancellationToken = privateCancellationTokenFactory.Create();
            }

            protected override async Task ExecuteForMainThread()
            {
                // A null result, including one left by cancellation handling, is treated the same
                // as a failed request.
                var result = await _getUrl(_privateCancellationToken.PublicToken).HandleCancellation();
                // When the request fails, no browser opens, the additional action does not run and
                // no message is shown.
                if (result?.Succeed == true)
                {
                    _browserService.OpenBrowser(result.Url.NotNull(), _title);
                    // The action runs after the browser call returns, and only on success.
                    _additionalAction?.Invoke();
                }
            }

            /// <summary>
            /// Cancelling the token stops a URL request that is still in flight when the command is
            /// disposed.
            /// </summary>
            public override void Dispose()
            {
                _privateCancellationToken.Cancel();
                base.Dispose();
            }
        }
    }
}
