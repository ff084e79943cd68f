/*
 * Once the startup performance log service is ready, shows a single test-tools toast with the
 * measured startup time and, when there are any, the number of critical events. The wait uses a
 * private cancellation token that Dispose cancels. The resulting OperationCanceledException is
 * swallowed, so disposal before readiness simply ends InitializeAsync quietly.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Configuration;
using Core.Tools.Cancellation;
using Mobile.Domain.Extensions;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.Instrumentation
{
    [Export(typeof(IStartupPerformanceNotificationService))]
    public class StartupPerformanceNotificationService : IStartupPerformanceNotificationService
    {
        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;
        private readonly IStartupPerformanceLogService _performanceLogService;
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly IToastService _toastService;
        private IPrivateCancellationToken _privateCancellationToken;

        public StartupPerformanceNotificationService(IPrivateCancellationTokenFactory cancellationTokenFactory,
                                                     IStartupPerformanceLogService performanceLogService,
                                                     IShowDevelopmentFeatures showDevelopmentFeatures,
                                                     IToastService toastService)
        {
            _cancellationTokenFactory = cancellationTokenFactory;
            _performanceLogService = performanceLogService;
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _toastService = toastService;
        }

        public async Task InitializeAsync()
        {
            // Without test tools no token is created, which is why Dispose uses a null-conditional
            // call.
            if (!_showDevelopmentFeatures.ShowTestTools)
                return;

            _privateCancellationToken = _cancellationTokenFactory.Create();
            try
            {
                await _performanceLogService.ReadyAsync(_privateCancellationToken.PublicToken);
                var stringBuilder = new StringBuilder();
                // Example: 3.2 s measured and 2 critical events give "Measured startup time:
                // 00:00:03.2000000." on one line, then "Critical events: 2"; with zero critical
                // events only the first line appears.
                stringBuilder.AppendLine($"Measured startup time: {_performanceLogService.TotalMeasuredTime}.");
                if (_performanceLogService.CriticalEvents.Count > 0) stringBuilder.Append($"Critical events: {_performanceLogService.CriticalEvents.Count}");

                _toastService.ShowSingleToastIfTestToolsEnabled(stringBuilder.ToString());
            }
            catch (OperationCanceledException)
            {
            }
        }

        public void Dispose()
        {
            _privateCancellationToken?.TryCancel();
        }
    }
}
