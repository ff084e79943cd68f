/*
 * Opens a fixed address in an external app or the browser. The factory builds one command per
 * social network, taking each address from IFollowUsCommandUrlService and sharing one
 * IExternalAppUrlService. Execution completes synchronously and returns a completed task. Any
 * failure while opening is logged as a warning and swallowed, so callers never see an exception
 * from it. The command always reports that it can execute, so its state never depends on the
 * dispatcher's check.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Commands.FollowUs
{
    public class FollowUsCommand : AsyncMobileCommandBase, IFollowUsCommand
    {
        /// <summary>
        /// Static, so one logger is shared by every instance.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FollowUsCommand));
        private readonly IExternalAppUrlService _externalAppUrlService;
        private readonly string _url;


        public FollowUsCommand(string url, IExternalAppUrlService externalAppUrlService)
            : base(true)
        {
            _url = url;
            _externalAppUrlService = externalAppUrlService;
        }

        /// <summary>
        /// Makes CanExecute return true without consulting the dispatcher.
        /// </summary>
        protected override bool CanExecuteAlwaysTrue => true;

        protected override Task ExecuteForMainThread()
        {
            try
            {
                // Logged before opening, so the address is recorded even when opening fails.
                _logger.Info($"Opening url: {_url}");

                _externalAppUrlService.OpenInExternalAppOrBrowser(_url.NotNull());
            }
            catch (Exception exception)
            {
                _logger.Warn(exception, "Failed to open in app or external browser");
                //ignored
            }

            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Each Create method returns a new command bound to one network's address; the caller owns and
    /// disposes it.
    /// </summary>
    [Export(typeof(IFollowUsCommandFactory))]
    public class FollowUsCommandFactory : IFollowUsCommandFactory
    {
        private readonly IFollowUsCommandUrlService _commandUrlService;
        private readonly IExternalAppUrlService _externalAppUrlService;

        public FollowUsCommandFactory(IFollowUsCommandUrlService commandUrlService, IExternalAppUrlService externalAppUrlService)
        {
            _commandUrlService = commandUrlService;
            _externalAppUrlService = externalAppUrlService;
        }

        public IFollowUsCommand CreateFacebookCommand()
        {
            return new FollowUsCommand(_commandUrlService.GetFacebookUrl(), _externalAppUrlService);
        }

        public IFollowUsCommand CreateTwitterCommand()
        {
            return new FollowUsCommand(_commandUrlService.GetTwitterUrl(), _externalAppUrlService);
        }

        public IFollowUsCommand CreateTelegramCommand()
        {
            return new FollowUsCommand(_commandUrlService.GetTelegramUrl(), _externalAppUrlService);
        }

        public IFollowUsCommand CreateLinkedInCommand()
        {
            return new FollowUsCommand(_commandUrlService.GetLinkedInUrl(), _externalAppUrlService);
        }

        public IFollowUsCommand CreateInstagramCommand()
        {
            return new FollowUsCommand(_commandUrlService.GetInstagramUrl(), _externalAppUrlService);
        }
    }
}
