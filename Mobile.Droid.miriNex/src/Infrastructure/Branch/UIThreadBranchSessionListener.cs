/*
 * Receives Branch SDK session callbacks on the UI thread and passes them to listeners resolved
 * from the app container. Both callbacks are async void: they log, await the resolver's
 * initialization task, and then hand the data or error message to each registered listener. Errors
 * whose code is in a fixed ignore list are logged at Info level, and all others at Error level.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Java.Lang;
using BranchXamarinSDK;
using Mobile.Infrastructure.Conversion;

namespace Mobile.Droid.miriNex.Infrastructure.Branch
{
    public class UIThreadBranchSessionListener : Object, IBranchSessionInterface
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UIThreadBranchSessionListener));
        /// <summary>
        /// Branch error codes that are logged only at Info level; any code not in this list is
        /// logged as Error.
        /// </summary>
        private static readonly int[] _errorCodesToIgnore =
            {
                -113,
                -111,
                -116,
                -112,
                -118
            };

        /// <summary>
        /// The received data is logged before the await. Listeners are notified only after the
        /// resolver has initialized, which can be after this method has already returned to the
        /// SDK.
        /// </summary>
        public async void InitSessionComplete(Dictionary<string, object> data)
        {
            // Asserts that the SDK called this method on the UI thread.
            ThreadAssert.IsUI();

            _logger.Info("Branch.io data received:");
            foreach (var (key, value) in data)
            {
                _logger.Info($"  {key}:{value}");
            }

            await Resolver.Instance.InitializedTask;
            _logger.Info("Resolver.Instance.InitializedTask completed.");

            Resolver.Instance
                    .Resolve<IEnumerable<IBranchParametersListener>>()
                    .ForEach(l => l.OnBranchParametersReceived(data));
        }

        public async void SessionRequestError(BranchError error)
        {
            var message = $"Branch.io error({error.ErrorCode}): {error.ErrorMessage}";

            await Resolver.Instance.InitializedTask;
            // Listeners get the message before it is logged.
            foreach (var listener in Resolver.Instance.Resolve<IEnumerable<IBranchErrorListener>>())
            {
                listener.OnBranchError(message);
            }

            // For example, code -113 is in the list and is logged at Info level, while a code such
            // as -1 is logged as Error.
            if (IsErrorCodeToSendReport(error.ErrorCode))
            {
                _logger.Error(message);
            }
            else
            {
                _logger.Info(message);
            }
        }

        private static bool IsErrorCodeToSendReport(int branchErrorCode) => !_errorCodesToIgnore.Contains(branchErrorCode);
    }
}
