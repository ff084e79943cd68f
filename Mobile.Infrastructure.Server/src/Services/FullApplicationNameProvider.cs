/*
 * Joins the build's product name, the platform name and the build version into one string for
 * GetName, reading them fresh on each call.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;

namespace Mobile.Infrastructure.Server.Services
{
    /// <summary>
    /// Product, platform and version, as the application introduces itself to CId.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IFullApplicationNameProvider))]
    public class FullApplicationNameProvider : IFullApplicationNameProvider
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IPlatformNameProvider _platformNameProvider;

        public FullApplicationNameProvider(IBuildConfiguration buildConfiguration, IPlatformNameProvider platformNameProvider)
        {
            _buildConfiguration = buildConfiguration;
            _platformNameProvider = platformNameProvider;
        }

        /// <summary>
        /// Parts are joined in that order by single spaces; a null part becomes empty text and
        /// leaves a doubled space.
        /// </summary>
        public string GetName()
        {
            return $"{_buildConfiguration.ProductName} {_platformNameProvider.Name} {_buildConfiguration.Version}";
        }
    }
}
