/*
 * Builds the withdrawal page address on each calculation from two sources: the build
 * configuration's embedded deposit and withdrawal settings, and the current culture name.
 * ThreadKind.Main is passed to the base value source.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Localization;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    /// <summary>
    /// The embedded withdrawal page: the configured initial address with the user's language. Null
    /// when no address is configured.
    /// </summary>
    public class WithdrawalUrlValueSource : ValueSource<string>, IWithdrawalUrlValueSource
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentCultureService _currentCultureService;

        public WithdrawalUrlValueSource(IBuildConfiguration buildConfiguration, ICurrentCultureService currentCultureService) : base(ThreadKind.Main)
        {
            _buildConfiguration = buildConfiguration;
            _currentCultureService = currentCultureService;
        }

        /// <summary>
        /// Always true, because both dependencies are injected in the constructor and are read only
        /// inside CalculateValue.
        /// </summary>
        public bool AreDependenciesReady => true;

        protected override string CalculateValue()
        {
            var url = _buildConfiguration.EmbeddedDepositWithdrawalConfiguration?.WithdrawalInitialUrl;
            // An empty address returns null as well, not a bare query string. For example, address
            // X with culture de-DE gives X?lang=de-DE, and a null culture name gives X?lang= with
            // an empty value. The culture name is percent-encoded by EscapeDataString.
            return string.IsNullOrEmpty(url) ? null : url + "?lang=" + Uri.EscapeDataString(_currentCultureService.GetCurrentCultureName() ?? "");
        }

        public void Dispose()
        {
        }
    }
}
