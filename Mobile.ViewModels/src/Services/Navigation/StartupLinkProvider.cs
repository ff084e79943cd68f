/*
 * Holds a link received at startup until it is reset. A link is stored only while the CId
 * communicator is not ready; once it is ready, incoming links are logged and dropped.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId.Authentication;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.Transient, typeof(IStartupLinkProvider))]
    public sealed class StartupLinkProvider : IStartupLinkProvider
    {
        private readonly ICIdCommunicator _cIdCommunicator;

        public StartupLinkProvider(ICIdCommunicator cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
        }

        public void TryToSetLink(string link)
        {
            if (_cIdCommunicator.IsReady)
            {
                _logger.Info("Cid communicator is ready. Skip link " + link);
                return;
            }
            _logger.Info("Save link " + link);
            // A later call made before ResetLink overwrites the stored link.
            Link = link;
        }

        public void ResetLink()
        {
            _logger.Info("ResetLink");
            // After this, Link reads null until TryToSetLink stores a new one.
            Link = null;
        }

        public string Link { get; private set; }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StartupLinkProvider));
    }
}
