/*
 * Holds the canonical launch URL reported by Branch and exposes it as a string value source. The
 * value is set from received parameters and cleared to null on a Branch error.
 */
namespace Mobile.Infrastructure.Analytic.Branch
{
    using System.Collections.Generic;
    using Core.Tools.Application.Instrumentation.Log;
    using Mobile.Domain.ValueSources;
    using Mobile.Infrastructure.Conversion;

    public class BranchLaunchUrlListener : UIThreadValueSourceBase<string>, IBranchParametersListener, IBranchLaunchUrlListener, IBranchErrorListener
    {
        /// <summary>
        /// Key looked up in the received parameter dictionary. Only this entry is kept.
        /// </summary>
        private const string LaunchUrlParameterName = "$canonical_url";

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BranchLaunchUrlListener));

        private string _canonical_url;

        public void OnBranchError(string error)
        {
            _logger.Info($"{nameof(OnBranchError)}: " + error);
            SetValue(null);
        }

        public void OnBranchParametersReceived(IDictionary<string, object> data)
        {
            _logger.Info("Branch parameters received:");

            // TryGetValue leaves launchUrl null when the key is missing, so the value becomes null
            // just as on an error. Values that are not strings are converted with ToString.
            data.TryGetValue(LaunchUrlParameterName, out var launchUrl);
            _logger.Info($"{LaunchUrlParameterName} : {launchUrl}");

            SetValue(launchUrl?.ToString());
        }

        protected override string CalculateValue()
        {
            return _canonical_url;
        }

        private void SetValue(string value)
        {
            // The field is written before Invalidate, so CalculateValue, which returns it, yields
            // the new URL.
            _canonical_url = value;
            Invalidate();
        }
    }
}
