using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;

namespace Mobile.Infrastructure.Server.PersistingMechanism.Version
{
    /// <summary>
    /// Each application version gets its own file, so a file written by another version is never
    /// read.
    /// </summary>
    [Export(typeof(IVersionRelatedFileNameProvider))]
    public class VersionRelatedFileNameProvider : IVersionRelatedFileNameProvider
    {
        private readonly IBuildConfiguration _buildConfiguration;

        public VersionRelatedFileNameProvider(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public string WithVersion(string fileNameWithoutVersion)
        {
            return $"{fileNameWithoutVersion}_{_buildConfiguration.Version}";
        }
    }
}
