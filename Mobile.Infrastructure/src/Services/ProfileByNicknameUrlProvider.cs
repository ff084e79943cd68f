/*
 * Builds the public profile URL for a nickname. The base address depends on whether the build's
 * broker settings URL contains the dev marker, and a product=mobile query is always appended.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IProfileByNicknameUrlProvider))]
    public class ProfileByNicknameUrlProvider : IProfileByNicknameUrlProvider
    {
        private const string NicknameParameterKey = "u";
        /// <summary>
        /// A substring looked for in BrokerSettingsUrl to pick the dev profiles host.
        /// </summary>
        private const string CidNameDev = "intclient.dev";

        private const string ProductParameterKey = "product";
        private const string ProductParameter = "mobile";

        private readonly IBuildConfiguration _buildConfiguration;

        public ProfileByNicknameUrlProvider(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public string GetUrl(string nickname)
        {
            var baseUrl = _buildConfiguration.BrokerSettingsUrl.Contains(CidNameDev)
                ? "https://dev.profiles.example"
                : "https://profiles.example";
            return $"{baseUrl}/u/{nickname}?{ProductParameterKey}={ProductParameter}";
        }
    }
}
