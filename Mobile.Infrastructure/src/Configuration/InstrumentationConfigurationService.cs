/*
 * Exposes build-derived instrumentation settings. The product label joins the original broker
 * name, a fixed product marker, a "_Local" suffix for local builds, and the version. Test tools
 * show for local builds or when the build enables them.
 */
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;

namespace Mobile.Infrastructure.Configuration
{
    public sealed class InstrumentationConfigurationService : IInstrumentationConfigurationService
    {
        private readonly IBuildConfiguration _buildConfiguration;

        public InstrumentationConfigurationService(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public string SimplifiedProductNameWithVersion
        {
            get
            {
                var localMarker = _buildConfiguration.IsLocalBuild ? "_Local" : "";
                return $"{_buildConfiguration.OriginalImmutableSimplifiedName} miriNex{localMarker} {_buildConfiguration.Version}";
            }
        }

        public bool ShowTestTools => _buildConfiguration.IsLocalBuild || _buildConfiguration.ShowTestTools;
        public int MemoryLogMaxMessages => _buildConfiguration.MemoryLogMaxMessages;
    }
}
