/*
 * When the startup hint ends with "troubleshooting", shows a one-off toast and writes an
 * Error-level log entry. Any other hint does nothing.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.Bootstrapper
{
    [Export(typeof(ITrySendTroubleShootingReportService))]
    public sealed class TrySendTroubleShootingReportService : ITrySendTroubleShootingReportService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TrySendTroubleShootingReportService));
        private readonly IToastService _toastService;

        public TrySendTroubleShootingReportService(IToastService toastService)
        {
            _toastService = toastService;
        }

        public void SendTroubleshootingIfNeeded(string hint)
        {
            // A null hint is skipped. EndsWith without a comparison argument uses
            // culture-sensitive comparison.
            if (hint != null &&
                hint.EndsWith("troubleshooting"))
            {
                _toastService.ShowSingleToast("Troubleshooting was sent.");
                // This is logged at Error level, not Info.
                _logger.Error("Troubleshooting information");
            }
        }
    }
}
