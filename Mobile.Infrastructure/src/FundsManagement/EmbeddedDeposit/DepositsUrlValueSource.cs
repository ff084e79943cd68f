/*
 * Computes the embedded deposit page address by adding the current culture name, under the key
 * "lang", to the initial address from the build configuration. The base class is constructed with
 * ThreadKind.Main and gets its value through CalculateValue. The class holds no resources, so
 * Dispose has nothing to release.
 */
using System.Collections.Generic;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Localization;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;

namespace Mobile.Infrastructure.FundsManagement.EmbeddedDeposit
{
    /// <summary>
    /// The embedded deposit page: the configured initial address with the user's language. Null
    /// when no address is configured.
    /// </summary>
    public class DepositsUrlValueSource : ValueSource<string>, IDepositsUrlValueSource
    {
        private const string LanguageParameterKey = "lang";

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IUrlLinkWithParametersBuilder _urlLinkWithParametersBuilder;

        public DepositsUrlValueSource(IBuildConfiguration buildConfiguration, ICurrentCultureService currentCultureService,
            IUrlLinkWithParametersBuilder urlLinkWithParametersBuilder) : base(ThreadKind.Main)
        {
            _buildConfiguration = buildConfiguration;
            _currentCultureService = currentCultureService;
            _urlLinkWithParametersBuilder = urlLinkWithParametersBuilder;
        }

        /// <summary>
        /// The address comes from the build configuration alone, so nothing is awaited.
        /// </summary>
        public bool AreDependenciesReady => true;

        protected override string CalculateValue()
        {
            // A missing embedded deposit/withdrawal section is handled like an empty address
            // through the null-conditional access.
            var url = _buildConfiguration.EmbeddedDepositWithdrawalConfiguration?.DepositInitialUrl;
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            // For example, culture name "en-US" is passed under key "lang"; how the pair is joined
            // to the address is left to the builder.
            return _urlLinkWithParametersBuilder.Build(url, new Dictionary<string, string>
            {
                { LanguageParameterKey, _currentCultureService.GetCurrentCultureName() }
            });
        }

        public void Dispose()
        {
        }
    }
}
